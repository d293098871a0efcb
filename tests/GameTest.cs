using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Starts the app in the example's player with its own save folder, and keeps what it writes.
/// </summary>
public abstract class GameTest : IDisposable {

	/// <summary>
	/// Each level's solution, its trips split by '|', each trip's riders by ' '.
	/// </summary>
	protected static readonly string[] solutions = {
		"farmer goat|farmer|farmer wolf|farmer goat|farmer cabbage|farmer|farmer goat",
		"child1 child2|child1|worker1|child2|child1 child2|child1|worker2|child2|child1 child2|child1|worker3|child2|child1 child2",
		"40kg 60kg|40kg|90kg|60kg|40kg 60kg|40kg|20kg 80kg|60kg|40kg 60kg",
		"policeman1 thief1|policeman1|thief2 thief3|thief1|policeman1 policeman2|policeman1 thief2|policeman1 policeman3|thief3|thief1 thief2|policeman1|policeman1 thief3",
		"father1 girl1|father1|girl2 girl3|girl1|father2 father3|father2 girl2|father1 father2|girl3|girl1 girl2|father3|father3 girl3",
		"policeman thief|policeman|policeman girl1|policeman thief|mother girl2|mother|father mother|father|policeman thief|mother|father mother|father|father boy1|policeman thief|policeman boy2|policeman|policeman thief",
		"thief1 3k|thief1|thief3 5k|thief3|thief1 thief2|thief1 3k|thief3 8k|thief2 5k|thief1 thief2|thief3|thief3 3k|thief2|thief2 5k",
		"medium_dog big_cat|big_cat|big_dog small_dog|medium_dog|big_cat small_cat|big_dog big_cat|medium_dog medium_cat|small_dog small_cat|big_cat small_cat|medium_dog|big_dog small_dog|big_cat|medium_dog big_cat",
		"policeman father|policeman|girl boy|father|policeman mother|policeman|policeman father"
	};

	protected readonly string folder = Directory.CreateTempSubdirectory ("raft").FullName;
	protected readonly string startup;
	readonly StringWriter output = new StringWriter ();
	readonly TextWriter console = Console.Out;

	protected GameTest () {
		Console.SetOut (output);
		Player.Start (folder);
		startup = output.ToString ();
	}

	public void Dispose () {
		Host.Quit ();
		Console.SetOut (console);
		Directory.Delete (folder, true);
	}

	protected string saveFile {
		get { return Path.Combine (folder, "RCGameData.dat"); }
	}

	/// <summary>
	/// Runs the commands, as the example reads them; returns what the app wrote meanwhile.
	/// </summary>
	protected string Do (params string[] commands) {
		int start = output.GetStringBuilder ().Length;
		foreach (string command in commands) {
			Assert.True (Player.Command (command), command);
		}
		return output.ToString ().Substring (start);
	}

	/// <summary>
	/// Taps the riders, then the go button.
	/// </summary>
	protected string Trips (string trips) {
		return string.Concat (trips.Split ('|').Select (trip => Do (trip.Split (' ', StringSplitOptions.RemoveEmptyEntries).Select (rider => "tap " + rider).Append ("go").ToArray ())));
	}

	/// <summary>
	/// Opens the level from the menu, with three stars on every level before it.
	/// </summary>
	protected void Open (int level) {
		for (int i = 0; i < level - 1; i++) {
			PersistanceManager.instance.SetStarsForLevel ((RCGameLevels)i, 3);
		}
		Do ("level " + level);
	}

	protected static T Find<T> (string name) where T : Component {
		return GameObject.Find (name).GetComponent<T> ();
	}

	protected static bool Shown (string name) {
		return GameObject.Find (name) != null;
	}

	protected static bool OnRaft (string name) {
		return GameObject.Find (name).transform.parent != null;
	}
}
