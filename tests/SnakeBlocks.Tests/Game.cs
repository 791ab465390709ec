// Test helper: a fresh player in a scratch directory with its own Resources/, and what the scripts printed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public class Game {
	public Player player;
	public List<string> output = new List<string>();
	public string dir;

	public Game(string start = null, bool demo = false) {
		// Each game gets its own directory, so relative paths like Resources/CL0.snake never see
		// another test's saves.
		dir = Path.Combine(Path.GetTempPath(), "snakeblocks-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Path.Combine(dir, "Resources"));
		// The current directory is process-wide, which is why parallel tests are disabled.
		Directory.SetCurrentDirectory(dir);
		PlayerPrefs.DeleteAll();
		Runtime.errors.Clear();
		Runtime.log = line => output.Add(line);
		TextEditor.clipboard = "";
		player = new Player(demo);
		if (start != null) player.Start(start);
	}

	public Game Run(params string[] lines) {
		foreach (string line in lines) player.Run(line);
		return this;
	}

	public string Shown() {
		// Show's lines are returned and then removed, so output keeps only what the scripts
		// logged.
		int from = output.Count;
		player.Show();
		string shown = string.Join("\n", output.Skip(from));
		output.RemoveRange(from, output.Count - from);
		return shown;
	}

	public T Find<T>() where T : Component { return UnityEngine.Object.FindObjectsOfType<T>().FirstOrDefault(); }

	// Drags a snake's head one grid step the way a player would: out past the pick radius, along that axis on screen.
	public Game Grow(string start, float dx, float dy, float dz) {
		Vector3 head = player.Find(start).transform.position;
		Vector3 a = Camera.main.WorldToScreenPoint(head), b = Camera.main.WorldToScreenPoint(head + new Vector3(dx, dy, dz));
		Vector2 dir = (Vector2)(b - a);
		// The drag is scaled to 0.075 screen heights plus 10 px. On an 800 px high screen that is
		// 70 px.
		dir = dir / dir.magnitude * (0.075f * Screen.height + 10);
		return Run(string.Format(System.Globalization.CultureInfo.InvariantCulture, "drag {0} {1} {2}", start, dir.x, dir.y));
	}

	// A level string: cells given as letter and x, y, z; then the block counts of the five snakes (-1 absent) and the name.
	public static string Level(string cells, int[] counts, string name) {
		char[] grid = new string('A', 125).ToCharArray();
		// A cell is letter, x, y, z at index z + 5y + 25x. "C102" lands at 27.
		foreach (string cell in cells.Split(' ')) grid[(cell[3] - '0') + (cell[2] - '0') * 5 + (cell[1] - '0') * 25] = cell[0];
		// The present-snake count comes first, then two digits per size or "-1". {3,-1} gives "1"
		// + "03-1".
		return new string(grid) + "00000325" + "0" + counts.Count(c => c >= 0) + string.Concat(counts.Select(c => c < 0 ? "-1" : c.ToString("00"))) + name;
	}
}
