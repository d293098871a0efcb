/*
 * Plays every level through the GameTest helpers. Each test opens a level with three stars on
 * every level before it, taps out its trips, and compares the score, game state, stars and message
 * text with LevelConstants and the game's managers. The winning trips come from GameTest's
 * solutions table. In the broken-rule cases, every trip but the last is legal and the last one
 * must be refused.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Levels 1 to 9 (RulesManager and each level's rules, with LevelConstants' data).
/// </summary>
public class LevelTests : GameTest {

	[Theory]
	[InlineData (1)]
	[InlineData (2)]
	[InlineData (3)]
	[InlineData (4)]
	[InlineData (5)]
	[InlineData (6)]
	[InlineData (7)]
	[InlineData (8)]
	[InlineData (9)]
	public void EachSolutionWinsInTheBestNumberOfMoves (int level) {
		// Tests count levels from 1, but the RCGameLevels cast puts level 1 at 0.
		RCGameLevels gameLevel = (RCGameLevels)(level - 1);
		Open (level);
		Assert.Equal (LevelConstants.InstructionsForLevel (gameLevel), Find<Text> ("Instructions").text);
		// The solution text holds one step per line; TrimEnd drops any trailing newline, so the
		// split gives exactly SolutionStepsForLevel pieces.
		Assert.Equal (LevelConstants.SolutionStepsForLevel (gameLevel), LevelConstants.SolutionForLevel (gameLevel).TrimEnd ().Split ('\n').Length);

		Trips (solutions [level - 1]);

		Assert.Equal (RCGameStates.RCGameOver, GameStateManager.CurrentGameState ());
		Assert.Equal (LevelConstants.BestMovesForLevel (gameLevel), ScoreManager.Moves);
		Assert.Equal (3, PersistanceManager.instance.StarsForLevel (gameLevel));
		// After the win, no active character may be left facing away.
		Assert.DoesNotContain (Scenes.characters, character => character.gameObject.activeSelf && !character.isFrontFace);
	}

	[Theory]
	[InlineData (1, "goat", "Only the farmer can ride the raft")]
	[InlineData (1, "farmer cabbage", "The wolf will eat the goat if they left alone")]
	[InlineData (1, "farmer wolf", "The goat will eat the cabbage if they left alone")]
	[InlineData (2, "", "Nobody in the raft")]
	[InlineData (2, "worker1 worker2", "Raft can only hold one worker")]
	[InlineData (2, "worker1 child1", "Raft can't hold a worker with child")]
	[InlineData (3, "20kg", "Nobody in the raft")]
	[InlineData (3, "90kg 20kg", "The raft can only carry 100kg")]
	[InlineData (4, "", "Nobody in the raft")]
	[InlineData (4, "policeman1 policeman2", "Policemen are outnumbered by theives")]
	[InlineData (5, "", "Nobody in the raft")]
	[InlineData (5, "father1 father2", "No girl stays with strange men on shore.")]
	[InlineData (6, "thief", "Only the Father, the Mother and the Policeman know how to ride the raft")]
	[InlineData (6, "mother policeman", "The Father cannot stay with any of the daughters, without their Mother's presence")]
	[InlineData (6, "father policeman", "The Mother cannot stay with any of the sons, without their Father's presence")]
	[InlineData (6, "policeman girl1", "The thief cannot stay with any family member, if the Policeman is not there")]
	[InlineData (7, "3k", "Nobody in the raft")]
	[InlineData (7, "thief2 thief3", "No thief was to be left alone with objects worth more than what he stole")]
	[InlineData (7, "thief3 3k", "No thieves were to be left with objects worth more than what they stole together")]
	[InlineData (8, "", "Nobody in the raft")]
	[InlineData (8, "big_cat medium_cat", "Cats are outnumbered by dogs")]
	[InlineData (8, "medium_dog big_cat|big_cat|small_dog", "The medium dog is left alone with another dog")]
	[InlineData (8, "medium_dog big_cat|big_cat|big_dog small_dog|medium_dog big_dog", "The medium dog can't be trasported with another dog")]
	[InlineData (8, "medium_dog big_cat|big_cat|big_dog small_dog|medium_dog|medium_cat small_cat", "The medium cat can't be trasported with another cat")]
	[InlineData (9, "", "Nobody in the raft")]
	public void EachBrokenRuleRefusesTheTripWithItsMessage (int level, string trips, string message) {
		Open (level);
		Trips (trips);

		// Only the last trip breaks a rule, so the move count is the number of '|' separators. The
		// three-trip level 8 case gives 2 moves, and an empty string still splits into one trip,
		// which gives 0 moves.
		int legalTrips = trips.Split ('|').Length - 1;
		Assert.Equal (legalTrips, ScoreManager.Moves);
		// Each legal trip crosses the river once, so the raft is back in its original position
		// after an even number of trips.
		Assert.Equal (legalTrips % 2 == 0, Find<Raft> ("Raft").isInOriginalPosition);
		Assert.Equal (message, Find<Text> ("ErrorMessage").text);
		// The bubble's animator leaves idle while the message is showing.
		Assert.False (Find<Animator> ("ErrorMessage").GetBool ("idle"));
	}

	[Fact]
	public void LevelNineCountsDownItsThirtySecondsAndTimesOut () {
		Open (9);
		// After this first trip the countdown message reads 18 seconds.
		Trips ("girl boy");
		Assert.Equal ("18 seconds left", Find<Text> ("ErrorMessage").text);
		// The third trip is refused because time is up, so only two moves count and the raft stays
		// at home.
		Trips ("boy|policeman mother");

		Assert.Equal ("Time is up", Find<Text> ("ErrorMessage").text);
		Assert.Equal (2, ScoreManager.Moves);
		Assert.True (Find<Raft> ("Raft").isInOriginalPosition);
		// Even after waiting, the next trip is refused: checkRules keeps returning "RESET" and the
		// move count stays at 2.
		Do ("wait 3");
		Trips ("mother");
		Assert.Equal ("Time is up", Find<Text> ("ErrorMessage").text);
		Assert.Equal ("RESET", RulesManager.checkRules ());
		Assert.Equal (2, ScoreManager.Moves);

		// reset and loadCharacter are called on RulesManager directly. With the boy loaded on the
		// source side, checkRules returns the seconds left as "18" again.
		RulesManager.reset ();
		RulesManager.loadCharacter ("boy", RCSideType.RCSource);
		Assert.Equal ("18", RulesManager.checkRules ());
	}
}
