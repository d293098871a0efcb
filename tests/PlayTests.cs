/*
 * Drives the menu and Level1 and checks the results through the scene's objects, the log lines the
 * app writes, and the state saved in PersistanceManager. Most tests send Player commands through
 * the GameTest helpers. A few feed Host.Touch or Host.Click and run single frames with
 * Player.Frame, which lets them place input in a precise frame and test clicks and Stationary
 * touches. The sound test quits and starts the player again on the same save folder to check what
 * was saved.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The menu, a level's taps, the raft, the message bubble, the game over bubble, sound and
/// leaving a level.
/// </summary>
public class PlayTests : GameTest {

	[Fact]
	public void ALockedLevelShowsItsLockMessageAndAnOpenOneFadesAndLoads () {
		// Each locked level plays the locked sound and switches on its own lock message animator.
		foreach ((string level, string lockMsg) in new [] { ("level 2", "lockStar1Msg"), ("level 5", "lockStar2Msg"), ("level 8", "lockStar3Msg") }) {
			Assert.Contains ("Sound: levelLocked", Do (level));
			Assert.True (Find<Animator> (lockMsg).enabled);
		}
		// Three seconds later every lock message animator is switched off again.
		Do ("wait 3");
		Assert.False (Find<Animator> ("lockStar1Msg").enabled || Find<Animator> ("lockStar2Msg").enabled || Find<Animator> ("lockStar3Msg").enabled);

		Assert.Contains ("Sound: levelOpen", Do ("level 1"));
		Assert.Equal ("Level1", Application.loadedLevelName);
		// Right after loading, the PersistanceManager canvas group is partway through its fade;
		// one second later its alpha is 0.
		Assert.InRange (Find<CanvasGroup> ("PersistanceManager").alpha, 0.1f, 0.9f);
		Do ("wait 1");
		Assert.Equal (0f, Find<CanvasGroup> ("PersistanceManager").alpha);
	}

	[Fact]
	public void TheMenuShowsEachLevelsSavedStars () {
		PersistanceManager.instance.SetStarsForLevel (RCGameLevels.Level1, 1);
		PersistanceManager.instance.SetStarsForLevel (RCGameLevels.Level2, 2);
		PersistanceManager.instance.SetStarsForLevel (RCGameLevels.Level3, 3);
		// The stars are saved after the menu was first built, so the menu is reached again through
		// a level before it is read.
		Do ("level 1", "menu");

		string shown = "";
		for (int level = 1; level <= 4; level++) {
			for (int star = 1; star <= 3; star++) {
				// Each level adds three characters, '*' for a set sprite and '-' for none, so 1,
				// 2, 3 and 0 saved stars read "*--", "**-", "***" and "---".
				shown += Find<Image> ("Level" + level + "Star" + star).sprite != null ? "*" : "-";
			}
		}
		Assert.Equal ("*--**-***---", shown);
	}

	[Fact]
	public void StartingALevelZeroesTheScoreAndShowsItsInstructions () {
		Open (1);
		Trips ("farmer goat|farmer");
		// Leaving for the menu and reopening the level must clear the two moves made above.
		string written = Do ("menu", "level 1");

		Assert.Equal (0, ScoreManager.Moves);
		Assert.Equal (RCGameLevels.Level1, GameStateManager.CurrentLevel ());
		Assert.Equal (RCGameStates.RCPlay, GameStateManager.CurrentGameState ());
		Assert.StartsWith ("Take the farmer", Find<Text> ("Instructions").text);
		Assert.Matches (@"Ads: banner \d+ created", written);
		// From the starting layout this trip is refused with the cabbage message, which shows that
		// the board was reset.
		Trips ("farmer wolf");
		Assert.Equal ("The goat will eat the cabbage if they left alone", Find<Text> ("ErrorMessage").text);
	}

	[Fact]
	public void TwoSeatsTakeTheTapsOfCharactersOnTheRaftsBank () {
		Open (1);
		// The raft holds two, so the third tap, on the wolf, does not load it.
		Assert.Contains ("Sound: load", Do ("tap farmer", "tap goat", "tap wolf"));
		Assert.True (OnRaft ("farmer") && OnRaft ("goat"));
		Assert.False (OnRaft ("wolf"));

		Assert.Contains ("Sound: unload", Do ("tap farmer"));
		// The unloaded farmer returns to his place on the bank, at x = -12.
		Assert.Equal (-12f, GameObject.Find ("farmer").transform.position.x);
		Do ("tap wolf");
		// With a seat free, the wolf boards and sits half a unit left of the raft's source x.
		Assert.Equal (Scenes.sourceRaft.x - 0.5f, GameObject.Find ("wolf").transform.position.x);

		Do ("tap wolf", "tap farmer");
		// One frame with the go button touched sets the raft off, and a touch on the goat in the
		// next frame leaves the goat aboard.
		Host.Touch (Scenes.goButton);
		Player.Frame ();
		Host.Touch (GameObject.Find ("goat").transform.position);
		Player.Frame ();
		Assert.True (OnRaft ("goat"));
		// The raft has left the cabbage's bank, so tapping the cabbage does not load it.
		Do ("wait 1", "tap cabbage");
		Assert.False (OnRaft ("cabbage"));

		// Neither a mouse click nor a Stationary touch on the goat takes it off the raft at this
		// point.
		Host.Click (GameObject.Find ("goat").transform.position);
		Player.Frame ();
		Assert.True (OnRaft ("goat"));
		Host.Touch (GameObject.Find ("goat").transform.position, TouchPhase.Stationary);
		Player.Frame ();
		Assert.True (OnRaft ("goat"));
	}

	[Fact]
	public void TheGoButtonSendsTheRaftAcrossAndTheRidersStepOff () {
		Open (1);
		Assert.Contains ("Sound: raftSound", Do ("tap farmer", "tap goat", "go"));

		Assert.Equal (1, ScoreManager.Moves);
		Assert.False (Find<Raft> ("Raft").isInOriginalPosition);
		Assert.Equal (Scenes.destinationRaft.x, GameObject.Find ("Raft").transform.position.x);
		Character goat = Find<Character> ("goat");
		// The goat has stepped off past the raft's destination x and turned front.
		Assert.True (goat.isFrontFace && goat.transform.parent == null && goat.transform.position.x > Scenes.destinationRaft.x);
		Assert.True (Find<Character> ("farmer").isFrontFace);
		// The crossing counts between 2 and 4 seconds on the score clock.
		Assert.InRange (ScoreManager.Seconds, 2, 4);
		// The water is drawn on the Raft sorting layer at order -1.
		Assert.Equal ("Raft", Find<Renderer> ("Water").sortingLayerName);
		Assert.Equal (-1, Find<Renderer> ("Water").sortingOrder);
	}

	[Fact]
	public void ARefusedTripShowsTheRulesMessageUntilTheBubbleCloses () {
		Open (1);
		Trips ("goat");
		Assert.Equal ("Only the farmer can ride the raft", Find<Text> ("ErrorMessage").text);
		Assert.False (Find<Animator> ("ErrorMessage").GetBool ("idle"));

		// Two seconds later the bubble closes with its sound and the animator returns to idle.
		Assert.Contains ("Sound: notifClose", Do ("wait 2"));
		Assert.True (Find<Animator> ("ErrorMessage").GetBool ("idle"));
	}

	[Theory]
	[InlineData ("farmer goat|farmer goat|farmer goat|farmer|farmer wolf|farmer goat|farmer cabbage|farmer", 0, "Star1 Help2 Star3")]
	[InlineData ("farmer goat|farmer|farmer wolf|farmer goat|farmer cabbage|farmer", 40, "Star1 Star2 Help3")]
	public void AWonLevelShowsItsStarsSavesThemAndUnlocksTheNext (string trips, int waitBeforeTheLastTrip, string shown) {
		// The first row wins in nine trips, two more than the seven-trip solution, with no pause.
		// The second row wins in seven trips but waits 40 seconds before the last one. Both rows
		// earn two stars, and the row chooses whether Help2 or Help3 takes the missing star's
		// place.
		Open (1);
		Trips (trips);
		Do ("wait " + waitBeforeTheLastTrip);
		string written = Trips ("farmer goat");

		Assert.Equal (RCGameStates.RCGameOver, GameStateManager.CurrentGameState ());
		Assert.Matches (@"Ads: banner \d+ shown", written);
		Assert.Equal (2, PersistanceManager.instance.StarsForLevel (RCGameLevels.Level1));
		Assert.Equal (RCLevelStatus.RCLevelOpen, PersistanceManager.instance.StatusForLevel (RCGameLevels.Level2));
		// Taps after the game is over do not load a character.
		Do ("tap farmer");
		Assert.False (OnRaft ("farmer"));
		Assert.Equal (shown, string.Join (" ", new [] { "Star1", "Star2", "Help2", "Star3", "Help3" }.Where (Shown)));
		// Replaying the stars animation must not change the saved star count.
		Find<GameOverStarsAnimation> ("GameOver").GameOverEnableStarsAnimation ();
		Assert.Equal (2, PersistanceManager.instance.StarsForLevel (RCGameLevels.Level1));
	}

	[Fact]
	public void SoundOffStopsTheMusicAndTheSoundsAndIsSaved () {
		Open (1);
		Assert.Contains ("Music: levelMusic stops", Do ("sound"));
		Assert.False (Find<AudioSource> ("Music").isPlaying);

		// With sound off, none of these actions across two levels writes a Sound line.
		Assert.DoesNotContain ("Sound:", Do ("tap goat", "go", "wait 2", "tap goat", "tap farmer", "go", "menu", "level 9"));
		Host.Quit ();
		// Starting again on the same folder reads the saved setting, so sound is still off and the
		// music stays silent.
		Player.Start (folder);
		Assert.False (PersistanceManager.instance.IsSoundOn ());
		Assert.False (Find<AudioSource> ("Music").isPlaying);
		Do ("level 1", "sound");
		Assert.True (PersistanceManager.instance.IsSoundOn () && Find<AudioSource> ("Music").isPlaying);
	}

	[Fact]
	public void ALevelIsLeftForTheMenuOrRestarted () {
		Open (1);
		Trips ("farmer goat");
		// Restart destroys the level's banner and reloads Level1 with no moves, the raft at home
		// and the goat not facing front.
		Assert.Matches (@"Ads: banner \d+ destroyed", Do ("restart"));
		Assert.Equal ("Level1", Application.loadedLevelName);
		Assert.Equal (0, ScoreManager.Moves);
		Assert.True (Find<Raft> ("Raft").isInOriginalPosition && !Find<Character> ("goat").isFrontFace);

		// Leaving for the menu destroys the banner too.
		Assert.Matches (@"Ads: banner \d+ destroyed", Do ("menu"));
		Assert.Equal ("Menu", Application.loadedLevelName);
	}
}
