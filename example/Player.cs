using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays Unity's part: starts the app with the menu, turns each command into a frame's input,
/// plays the animations whose events the scripts wait for, and tells what the screen shows.
/// </summary>
public static class Player {

	const float raftCrossing = 0.5f;
	const float bubbleShown = 2.5f;

	static readonly Dictionary<Animator, float> playing = new Dictionary<Animator, float> ();
	static Text shownInstructions;

	/// <summary>
	/// Starts the app with the menu; the save file goes in saveFolder.
	/// </summary>
	public static void Start (string saveFolder) {
		Directory.CreateDirectory (saveFolder);
		Application.persistentDataPath = saveFolder;
		Host.sceneBuilder = Scenes.Build;
		Application.LoadLevel ("Menu");
		Frame ();
		Play (1);
	}

	/// <summary>
	/// One command: a frame with its input, then a second of play. False for an unknown command
	/// or a name that is not on the screen.
	/// </summary>
	public static bool Command (string line) {
		string[] words = line.Split (' ');
		string argument = words.Length > 1 ? words [1] : "";
		bool inLevel = Application.loadedLevelName != "Menu";
		GameObject target;
		switch (words [0]) {
		case "level":
			target = inLevel ? null : GameObject.Find ("Levels");
			if (target == null || argument.Length != 1 || argument [0] < '1' || argument [0] > '9') {
				return false;
			}
			target.SendMessage ("LoadLevel" + argument);
			break;
		case "tap":
		case "go":
			target = GameObject.Find (words [0] == "go" ? "GoButton" : argument);
			if (!inLevel || target == null) {
				return false;
			}
			Host.Touch (target.transform.position);
			break;
		case "wait":
			float seconds;
			if (!float.TryParse (argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) {
				return false;
			}
			Play (seconds);
			return true;
		default:
			if (!inLevel || !Button (words [0])) {
				return false;
			}
			break;
		}
		Frame ();
		Play (1);
		return true;
	}

	/// <summary>
	/// The level's buttons, which Unity's UI would call.
	/// </summary>
	static bool Button (string name) {
		switch (name) {
		case "sound":
			UIManagerScript.instance.ToggleSound ();
			return true;
		case "video":
			AdManagerScript.instance.PlayV4VCAd ();
			return true;
		case "close":
			UIManagerScript.instance.HideSolution ();
			return true;
		case "menu":
			UIManagerScript.instance.LoadMenu ();
			return true;
		case "restart":
			UIManagerScript.instance.Restart ();
			return true;
		}
		return false;
	}

	public static void Play (float seconds) {
		for (int i = 0; i < seconds / Host.frameTime - 0.5f; i++) {
			Frame ();
		}
	}

	/// <summary>
	/// One frame, then the animations: a crossing raft reaches the other bank and gets
	/// FinishMovement; a shown message bubble gets PlayUpSound, then DisableErrorMessageAnimation;
	/// an enabled lock message gets disableLockMsg.
	/// </summary>
	public static void Frame () {
		Host.Frame ();
		GameObject raft = GameObject.Find ("Raft");
		if (raft != null) {
			Animator animator = raft.GetComponent<Animator> ();
			if (Ends (animator, !animator.GetBool ("idle"), raftCrossing)) {
				raft.transform.position = animator.GetBool ("Go") ? Scenes.destinationRaft : Scenes.sourceRaft;
				raft.SendMessage ("FinishMovement");
			}
		}
		GameObject bubble = GameObject.Find ("ErrorMessage");
		if (bubble != null && Ends (bubble.GetComponent<Animator> (), !bubble.GetComponent<Animator> ().GetBool ("idle"), bubbleShown)) {
			bubble.SendMessage ("PlayUpSound");
			bubble.SendMessage ("DisableErrorMessageAnimation");
		}
		for (int i = 1; i <= 3; i++) {
			GameObject lockMsg = GameObject.Find ("lockStar" + i + "Msg");
			if (lockMsg != null && Ends (lockMsg.GetComponent<Animator> (), lockMsg.GetComponent<Animator> ().enabled, bubbleShown)) {
				lockMsg.SendMessage ("disableLockMsg");
			}
		}
	}

	/// <summary>
	/// True when the animation has run for its length.
	/// </summary>
	static bool Ends (Animator animator, bool running, float length) {
		if (!running) {
			playing.Remove (animator);
			return false;
		}
		if (!playing.ContainsKey (animator)) {
			playing [animator] = Time.time;
		}
		return Time.time + 0.001f >= playing [animator] + length && playing.Remove (animator);
	}

	/// <summary>
	/// What the screen shows now.
	/// </summary>
	public static string Screen () {
		StringBuilder screen = new StringBuilder ();
		if (Application.loadedLevelName == "Menu") {
			screen.AppendLine ("Menu, sound " + (PersistanceManager.instance.IsSoundOn () ? "on" : "off"));
			for (int level = 1; level <= 9; level++) {
				int stars = 0;
				for (int star = 1; star <= 3; star++) {
					stars += GameObject.Find ("Level" + level + "Star" + star).GetComponent<Image> ().sprite != null ? 1 : 0;
				}
				screen.AppendLine ("  Level" + level + ": " + (PersistanceManager.instance.StatusForLevel ((RCGameLevels)(level - 1)) == RCLevelStatus.RCLevelOpen ? "open" : "locked") + ", " + stars + " stars");
			}
			for (int i = 1; i <= 3; i++) {
				if (GameObject.Find ("lockStar" + i + "Msg").GetComponent<Animator> ().enabled) {
					screen.AppendLine ("  Locked: more stars are needed (lockStar" + i + "Msg)");
				}
			}
			return screen.ToString ();
		}
		Raft raft = GameObject.Find ("Raft").GetComponent<Raft> ();
		screen.AppendLine (Application.loadedLevelName + ", " + GameStateManager.CurrentGameState () + ", moves " + ScoreManager.Moves + ", seconds " + ScoreManager.Seconds);
		Text instructions = GameObject.Find ("Instructions").GetComponent<Text> ();
		if (instructions != shownInstructions) {
			shownInstructions = instructions;
			screen.AppendLine ("  " + instructions.text.Trim ());
		}
		string source = "", destination = "", onRaft = "";
		foreach (Character character in Scenes.characters) {
			if (!character.gameObject.activeSelf) {
				continue;
			} else if (character.transform.parent != null) {
				onRaft += " " + character.name;
			} else if (character.isFrontFace) {
				destination += " " + character.name;
			} else {
				source += " " + character.name;
			}
		}
		screen.AppendLine ("  source bank:" + source);
		screen.AppendLine ("  raft" + (raft.isMoving () ? " crossing" : raft.isInOriginalPosition ? " at the source bank" : " at the destination bank") + ":" + onRaft);
		screen.AppendLine ("  destination bank:" + destination);
		if (!GameObject.Find ("ErrorMessage").GetComponent<Animator> ().GetBool ("idle")) {
			screen.AppendLine ("  Message: " + GameObject.Find ("ErrorMessage").GetComponent<Text> ().text);
		}
		GameObject solution = GameObject.Find ("SolutionPanel");
		if (solution != null) {
			screen.AppendLine ("  Solution:\n    " + solution.GetComponent<Text> ().text.Replace ("\n", "\n    "));
		}
		if (GameObject.Find ("GameOver") != null) {
			screen.Append ("  Game over:");
			foreach (string shown in new [] { "Star1", "Star2", "Star3", "Help2", "Help3" }) {
				screen.Append (GameObject.Find (shown) != null ? " " + shown : "");
			}
			screen.AppendLine ();
		}
		return screen.ToString ();
	}
}
