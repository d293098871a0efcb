using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level scene's UI, on the go button: it sends the raft across when the rules allow the trip,
/// shows the rules' messages, the solution and the game over bubble, and leaves the level.
/// </summary>
public class UIManagerScript : MonoBehaviour {

	public static UIManagerScript instance;

	public Raft raft;
	public Animator errorMsg;
	public Text errorMsgText;
	public Text instructionsText;
	public GameObject solutionPanel;
	public Text solutionText;
	public GameOverStarsAnimation gameOver;
	public bgMusicScript bgMusic;

	void Awake () {
		instance = this;
	}

	void Start () {
		instructionsText.text = LevelConstants.InstructionsForLevel (GameStateManager.CurrentLevel ());
		InvokeRepeating ("CountSecond", 1.0f, 1.0f);
	}

	/// <summary>
	/// Only the seconds spent playing count.
	/// </summary>
	void CountSecond () {
		if (GameStateManager.CurrentGameState () == RCGameStates.RCPlay) {
			ScoreManager.IncreaseNoOfSeconds ();
		}
	}

	/// <summary>
	/// The go button. The rules answer "PASS", "WIN" or, on level 9, the seconds left when the trip
	/// is allowed; "EMPTY", "TIMEOUT" and "RESET" on level 9; else the broken rule's message.
	/// </summary>
	void OnMouseDown () {
		if (GameStateManager.CurrentGameState () != RCGameStates.RCPlay || raft.isMoving ()) {
			return;
		}
		string result = RulesManager.checkRules ();
		int secondsLeft;
		if (result == "PASS" || result == "WIN" || int.TryParse (result, out secondsLeft)) {
			ScoreManager.IncreaseNoOfMoves ();
			raft.Move ();
			if (result == "WIN") {
				GameStateManager.SwitchToGameOver ();
				gameOver.gameObject.SetActive (true);
				gameOver.GameOverEnableStarsAnimation ();
				AdManagerScript.instance.ShowBanner ();
			} else if (result != "PASS") {
				ErrorMessage (result + " seconds left");
			}
		} else if (result == "EMPTY") {
			ErrorMessage ("Nobody in the raft");
		} else if (result == "TIMEOUT" || result == "RESET") {
			ErrorMessage ("Time is up");
		} else {
			ErrorMessage (result);
		}
	}

	/// <summary>
	/// Shows the message bubble; DisableErrorMessageAnim sets "idle" back at the animation's end.
	/// </summary>
	public void ErrorMessage (string message) {
		errorMsgText.text = message;
		errorMsg.SetBool ("idle", false);
	}

	public void ToggleSound () {
		PersistanceManager.instance.ToggleSound ();
		bgMusic.ToggleMusic ();
	}

	/// <summary>
	/// A rewarded video was watched: one more step of the solution is unlocked, up to the level's
	/// step count, and the unlocked steps are shown, one a line.
	/// </summary>
	public void ShowSolution () {
		RCGameLevels level = GameStateManager.CurrentLevel ();
		if (PersistanceManager.instance.SolutionStepForLevel (level) < LevelConstants.SolutionStepsForLevel (level)) {
			PersistanceManager.instance.IncreaseSolutionStepForLevel (level);
		}
		string[] steps = LevelConstants.SolutionForLevel (level).Split ('\n');
		solutionText.text = string.Join ("\n", steps, 0, PersistanceManager.instance.SolutionStepForLevel (level));
		solutionPanel.SetActive (true);
		GameStateManager.SwitchToSolution ();
	}

	public void HideSolution () {
		solutionPanel.SetActive (false);
		GameStateManager.SwitchToPlay ();
	}

	public void LoadMenu () {
		AdManagerScript.instance.DestroyBanner ();
		Application.LoadLevel ("Menu");
	}

	public void Restart () {
		AdManagerScript.instance.DestroyBanner ();
		Application.LoadLevel (Application.loadedLevelName);
	}
}
