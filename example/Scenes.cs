/*
 * Player.Start hands Build to the host as the scene builder, and the host calls it with a level
 * name each time a load is carried out, after it has destroyed the objects not kept on load. Menu
 * makes the objects the menu's scripts need: the level loader with its sounds and three lock
 * messages, and nine level buttons, each with three star images. Level makes the raft, two faces
 * per character, the message bubble, the instructions, the solution and game over objects, and the
 * music. It then wires them all into the UIManagerScript on the go button. Player reads back the
 * shared characters list, these positions and the objects by their names.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the scenes in code, as the scene files would hold them: "Menu" and "Level1" to "Level9".
/// </summary>
public static class Scenes {

	/// <summary>
	/// Player.Frame puts the raft on one of these two points when a crossing ends, chosen by the
	/// animator's "Go" bool.
	/// </summary>
	public static readonly Vector2 sourceRaft = new Vector2 (-2, 0);
	public static readonly Vector2 destinationRaft = new Vector2 (2, 0);
	/// <summary>
	/// Player's go command touches the button's transform position, which is this point.
	/// </summary>
	public static readonly Vector2 goButton = new Vector2 (0, -4);

	/// <summary>
	/// Each level's characters as object name, or object name:characterName.
	/// </summary>
	static readonly string[][] levelCharacters = {
		new [] { "farmer", "goat", "wolf", "cabbage" },
		new [] { "worker1:worker", "worker2:worker", "worker3:worker", "child1:child", "child2:child" },
		new [] { "40kg", "90kg", "80kg", "60kg", "20kg" },
		new [] { "policeman1:policeman", "policeman2:policeman", "policeman3:policeman", "thief1:thief", "thief2:thief", "thief3:thief" },
		new [] { "father1", "father2", "father3", "girl1", "girl2", "girl3" },
		new [] { "father", "mother", "policeman", "thief", "girl1", "girl2", "boy1", "boy2" },
		new [] { "thief1", "thief2", "thief3", "3k", "5k", "8k" },
		new [] { "big_dog", "medium_dog", "small_dog", "big_cat", "medium_cat", "small_cat" },
		new [] { "policeman", "father", "mother", "girl", "boy" }
	};

	/// <summary>
	/// Both faces of the current level's characters.
	/// </summary>
	public static readonly List<Character> characters = new List<Character> ();

	/// <summary>
	/// "Level3" gives Substring(5) = "3", so Level(3); a name that is not "Menu" and has no number
	/// after its first five characters throws.
	/// </summary>
	public static void Build (string name) {
		if (name == "Menu") {
			Menu ();
		} else {
			Level (int.Parse (name.Substring ("Level".Length)));
		}
	}

	static void Menu () {
		// Fading sets the alpha of the CanvasGroup on this same object in each Update, so the two
		// must share it.
		GameObject persistance = new GameObject ("PersistanceManager");
		persistance.AddComponent<PersistanceManager> ();
		persistance.AddComponent<CanvasGroup> ();
		persistance.AddComponent<Fading> ();
		Add<AdManagerScript> ("AdManager");
		Add<Camera> ("Main Camera");

		// Player's "level N" command finds this object by the name "Levels" and sends it
		// LoadLevelN.
		LoadLevelScript loader = Add<AudioSource> ("Levels").gameObject.AddComponent<LoadLevelScript> ();
		loader.levelOpen = Clip ("levelOpen");
		loader.levelLocked = Clip ("levelLocked");
		loader.lockStar1Msg = LockMessage ("lockStar1Msg");
		loader.lockStar2Msg = LockMessage ("lockStar2Msg");
		loader.lockStar3Msg = LockMessage ("lockStar3Msg");

		// All nine buttons share this sprite; Player.Screen counts a star as shown when its
		// Image's sprite is not null.
		Sprite star = new Sprite { name = "star" };
		for (int level = 1; level <= 9; level++) {
			LevelBtnStars button = Add<LevelBtnStars> ("Level" + level + "Button");
			button.star1 = Add<Image> ("Level" + level + "Star1");
			button.star2 = Add<Image> ("Level" + level + "Star2");
			button.star3 = Add<Image> ("Level" + level + "Star3");
			button.star = star;
			// Level 1 gives RCGameLevels.Level1, whose value is 0.
			button.gameLevel = (RCGameLevels)(level - 1);
		}
		Music ("menuMusic");
	}

	static void Level (int level) {
		Add<LevelInitializer> ("LevelInitializer");
		Add<Camera> ("Main Camera").gameObject.AddComponent<TouchDownEvent> ();

		GameObject raftObject = new GameObject ("Raft");
		raftObject.transform.position = sourceRaft;
		// "idle" true means the raft is at rest. Player.Frame counts a crossing while it is false
		// and ends the crossing after 0.5 seconds.
		raftObject.AddComponent<Animator> ().SetBool ("idle", true);
		raftObject.AddComponent<AudioSource> ();
		Raft raft = raftObject.AddComponent<Raft> ();
		raft.raftSound = Clip ("raftSound");
		GameObject water = new GameObject ("Water");
		water.transform.position = sourceRaft;
		water.AddComponent<ParticleSystem> ();
		water.AddComponent<Renderer> ();
		water.AddComponent<ParticleSortingLayerFix> ();
		// The water becomes the raft's child, so Host.DestroyNow destroys it along with the raft.
		water.transform.parent = raftObject.transform;

		// The list is cleared so that it holds only this level's faces when Player.Screen reads
		// it.
		characters.Clear ();
		string[] names = levelCharacters [level - 1];
		for (int i = 0; i < names.Length; i++) {
			// "worker1:worker" gives object "worker1" and character "worker"; "goat" has no colon,
			// so index Length-1 = 0 gives "goat" for both.
			string[] name = names [i].Split (':');
			// For i = 2, the back face stands at x = -10 and the front face at x = 7; each face
			// keeps the other in otherFace.
			Character back = Face (name [0], name [name.Length - 1], new Vector2 (-12 + i, 0), false);
			Character front = Face (name [0], name [name.Length - 1], new Vector2 (5 + i, 0), true);
			back.otherFace = front.gameObject;
			front.otherFace = back.gameObject;
		}

		// UIManagerScript.ErrorMessage sets this Text and clears "idle". Player.Screen shows the
		// message while idle is false, and Player.Frame ends the animation after 2.5 seconds.
		GameObject bubble = new GameObject ("ErrorMessage");
		Animator errorMsg = bubble.AddComponent<Animator> ();
		errorMsg.SetBool ("idle", true);
		Text errorMsgText = bubble.AddComponent<Text> ();
		bubble.AddComponent<DisableErrorMessageAnim> ().errorMsg = errorMsg;
		bubble.AddComponent<ErrorMessageUpSound> ().notifCloseSound = Clip ("notifClose");
		bubble.AddComponent<AudioSource> ();

		Text instructions = Add<Text> ("Instructions");
		GameObject solutionPanel = new GameObject ("SolutionPanel");
		solutionPanel.SetActive (false);
		Text solutionText = solutionPanel.AddComponent<Text> ();

		// A WIN from the rules makes GameOver active; its stars and help objects start hidden.
		GameObject gameOverObject = new GameObject ("GameOver");
		gameOverObject.SetActive (false);
		GameOverStarsAnimation gameOver = gameOverObject.AddComponent<GameOverStarsAnimation> ();
		gameOver.star1 = Hidden ("Star1");
		gameOver.star2 = Hidden ("Star2");
		gameOver.star3 = Hidden ("Star3");
		gameOver.help2 = Hidden ("Help2");
		gameOver.help3 = Hidden ("Help3");
		bgMusicScript music = Music ("levelMusic");

		// UIManagerScript sets its static instance in Awake, and Player.Button calls the level's
		// buttons through it.
		GameObject go = new GameObject ("GoButton");
		go.transform.position = goButton;
		go.AddComponent<BoxCollider> ();
		UIManagerScript ui = go.AddComponent<UIManagerScript> ();
		ui.raft = raft;
		ui.errorMsg = errorMsg;
		ui.errorMsgText = errorMsgText;
		ui.instructionsText = instructions;
		ui.solutionPanel = solutionPanel;
		ui.solutionText = solutionText;
		ui.gameOver = gameOver;
		ui.bgMusic = music;
	}

	/// <summary>
	/// The back face stands active on the source bank, the front face inactive on the destination.
	/// </summary>
	static Character Face (string objectName, string characterName, Vector2 position, bool isFrontFace) {
		GameObject face = new GameObject (objectName);
		face.transform.position = position;
		face.SetActive (!isFrontFace);
		// The faces' colliders are 0.5 by 0.5 squares around their positions.
		face.AddComponent<BoxCollider2D> ().size = new Vector2 (0.5f, 0.5f);
		face.AddComponent<AudioSource> ();
		Character character = face.AddComponent<Character> ();
		character.characterName = characterName;
		character.isFrontFace = isFrontFace;
		character.loadCharacterSound = Clip ("load");
		character.unloadCharacterSound = Clip ("unload");
		characters.Add (character);
		return character;
	}

	static T Add<T> (string name) where T : Component, new () {
		return new GameObject (name).AddComponent<T> ();
	}

	static AudioClip Clip (string name) {
		return new AudioClip { name = name };
	}

	/// <summary>
	/// The animator starts disabled. Player.Frame treats it being enabled as the message showing,
	/// and after 2.5 seconds sends disableLockMsg to the DisableLockMsg component added here.
	/// </summary>
	static Animator LockMessage (string name) {
		Animator lockMsg = Add<Animator> (name);
		lockMsg.enabled = false;
		lockMsg.gameObject.AddComponent<DisableLockMsg> ().lockMsg = lockMsg;
		return lockMsg;
	}

	static GameObject Hidden (string name) {
		GameObject hidden = new GameObject (name);
		hidden.SetActive (false);
		return hidden;
	}

	/// <summary>
	/// Both scenes get an object named "Music"; in a level the returned script becomes
	/// UIManagerScript.bgMusic for ToggleSound.
	/// </summary>
	static bgMusicScript Music (string clip) {
		AudioSource source = Add<AudioSource> ("Music");
		source.clip = Clip (clip);
		return source.gameObject.AddComponent<bgMusicScript> ();
	}
}
