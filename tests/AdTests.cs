/*
 * Checks the app's ads through the GameTest player by searching the text the app writes at startup
 * and after each command for the ads' log lines. The solution video is driven by making a video
 * available on one ad network and then sending the "video" command. Results are read back from the
 * saved solution step, the game state and the SolutionPanel text. xUnit builds a new test object
 * for each test, so each test starts its own app with its own save folder, and unlocked steps do
 * not carry over between tests.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Ads (AdManagerScript): the SDKs, the banners, the interstitial and the rewarded video that
/// unlocks the solution.
/// </summary>
public class AdTests : GameTest {

	[Fact]
	public void TheSdksAreSetUpAtFirstStartAndTheMenuShownAgainAsksForAnInterstitial () {
		Assert.Contains ("Ads: AdMob set up", startup);
		Assert.Contains ("Ads: AdColony set up", startup);
		Assert.Contains ("Ads: AppLovin set up", startup);
		// Splitting on the phrase and dropping the first piece leaves one element per occurrence,
		// so Single requires exactly one interstitial request during startup; two requests would
		// leave two elements.
		Assert.Single (startup.Split ("Ads: interstitial asked for") [1..]);

		Assert.Matches (@"Ads: banner \d+ created", Do ("level 1"));
		string written = Do ("menu");
		Assert.Contains ("Ads: interstitial asked for", written);
		// Going back to the menu asks for an interstitial but must not set the SDKs up a second
		// time.
		Assert.DoesNotContain ("set up", written);
		Assert.Matches (@"Ads: banner \d+ created", Do ("level 1"));
	}

	[Fact]
	public void WithNoVideoTheSolutionButtonSaysSo () {
		Open (1);
		Do ("video");
		Assert.Equal ("No video available at the moment!", Find<Text> ("ErrorMessage").text);
		Assert.False (Shown ("SolutionPanel"));
	}

	[Theory]
	[InlineData (true, true)]
	[InlineData (true, false)]
	[InlineData (false, true)]
	[InlineData (false, false)]
	public void AWatchedVideoShowsOneMoreSolutionStepAndOneClosedEarlyNothing (bool adColony, bool watched) {
		Open (1);
		if (adColony) {
			// The second argument sets whether the offered video counts as watched or as closed
			// early.
			AdColony.MakeVideoAvailable (watched);
		} else {
			AppLovin.MakeVideoAvailable (watched);
		}
		Assert.Contains ("Music: levelMusic stops", Do ("video"));

		Assert.True (PersistanceManager.instance.IsSoundOn () && Find<AudioSource> ("Music").isPlaying);
		// Level1 starts with no unlocked steps, so one watched video gives 1 and an early close
		// leaves 0.
		Assert.Equal (watched ? 1 : 0, PersistanceManager.instance.SolutionStepForLevel (RCGameLevels.Level1));
		Assert.Equal (watched, Shown ("SolutionPanel"));
		Assert.Equal (watched ? RCGameStates.RCSolution : RCGameStates.RCPlay, GameStateManager.CurrentGameState ());
		if (watched) {
			Assert.Equal (LevelConstants.SolutionForLevel (RCGameLevels.Level1).Split ('\n') [0], Find<Text> ("SolutionPanel").text);
			// While the solution panel is up, a tap on the farmer does not load him onto the raft.
			Do ("tap farmer");
			Assert.False (OnRaft ("farmer"));
			Do ("close");
			Assert.False (Shown ("SolutionPanel"));
			Assert.Equal (RCGameStates.RCPlay, GameStateManager.CurrentGameState ());
		}
	}

	[Fact]
	public void VideosUnlockNoMoreSolutionStepsThanTheLevelHas () {
		Open (1);
		for (int i = 0; i < 3; i++) {
			AdColony.MakeVideoAvailable (true);
			Do ("video");
		}
		// Three videos are watched, but the count stops at 2, and the panel then shows Level1's
		// whole solution without its trailing whitespace.
		Assert.Equal (2, PersistanceManager.instance.SolutionStepForLevel (RCGameLevels.Level1));
		Assert.Equal (LevelConstants.SolutionForLevel (RCGameLevels.Level1).TrimEnd (), Find<Text> ("SolutionPanel").text);
	}
}
