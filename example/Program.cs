using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Plays the game on the console: one command a line on standard input, and the screen after
/// each. The end of input quits the app, which saves progress in the folder given as the first
/// argument, else the current folder.
/// </summary>
public static class Program {

	public static void Main (string[] args) {
		Console.WriteLine ("Commands: level N, tap NAME, go, sound, video, close, menu, restart, wait S");
		Player.Start (args.Length > 0 ? args [0] : Directory.GetCurrentDirectory ());
		Console.Write (Player.Screen ());
		string line;
		while ((line = Console.ReadLine ()) != null) {
			if (line.Trim ().Length == 0) {
				continue;
			}
			if (!Player.Command (line.Trim ())) {
				Console.WriteLine ("Can't do that here: " + line.Trim ());
			}
			Console.Write (Player.Screen ());
		}
		Host.Quit ();
	}
}
