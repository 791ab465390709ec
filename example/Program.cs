// Stand-in for Unity's player: builds each scene in code and plays it from a player's typed actions, one per line on standard input.
using System;

public static class Program {
	public static void Main(string[] args) {
		string start = "splash";
		bool demo = false;
		foreach (string arg in args) {
			if (arg == "--demo") demo = true;
			else start = arg;
		}
		Player player = new Player(demo);
		player.Start(start);
		string line;
		while (!UnityEngine.Runtime.quit && (line = Console.ReadLine()) != null) player.Run(line);
	}
}
