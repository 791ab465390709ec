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
		dir = Path.Combine(Path.GetTempPath(), "snakeblocks-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Path.Combine(dir, "Resources"));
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
		int from = output.Count;
		player.Show();
		string shown = string.Join("\n", output.Skip(from));
		output.RemoveRange(from, output.Count - from);
		return shown;
	}

	public T Find<T>() where T : Component { return UnityEngine.Object.FindObjectsOfType<T>().FirstOrDefault(); }
}
