/*
 * Keeps the state of the farmer, goat, wolf and cabbage puzzle as two side-to-flag maps and judges
 * each raft trip. The caller reports each moved character with loadCharacter and then calls
 * checkRules once per trip. checkRules demands that the farmer moved and rejects a goat left with
 * the wolf or the cabbage without the farmer. It reports WIN once all four sit at the destination,
 * and reset restores the start state.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelOneRules : Rules {

	private const string Manadatory = "farmer";
	Dictionary<string, bool> sourcePositions, destinationPositions;
	private bool isManadatoryLoaded;

	public LevelOneRules()
	{
		InitializePositions ();
	}

	private void InitializePositions()
	{
		sourcePositions = new Dictionary<string, bool> ();
		destinationPositions = new Dictionary<string, bool> ();

		sourcePositions.Add (Manadatory, true);
		sourcePositions.Add ("goat", true);
		sourcePositions.Add ("wolf", true);
		sourcePositions.Add ("cabbage", true);

		destinationPositions.Add (Manadatory, false);
		destinationPositions.Add ("goat", false);
		destinationPositions.Add ("wolf", false);
		destinationPositions.Add ("cabbage", false);

		isManadatoryLoaded = false;
	}

	public override int MaxBoatSize()
	{
		return 2;
	}

	override public void loadCharacter(string characterName, RCSideType sideType)
	{
		switch (sideType) {
		case RCSideType.RCSource:
			sourcePositions [characterName] = false;
			destinationPositions [characterName] = true;
			if (characterName.Equals (Manadatory)) {
				// Toggled rather than set, so a farmer loaded and then unloaded before a check
				// counts as not having moved.
				isManadatoryLoaded = !isManadatoryLoaded;
			}
			break;
		case RCSideType.RCDestination:
			sourcePositions [characterName] = true;
			destinationPositions [characterName] = false;
			if (characterName.Equals (Manadatory)) {
				isManadatoryLoaded = !isManadatoryLoaded;
			}
			break;
		}
	}

	/// <summary>
	/// Verify the rules and say if the characters don't follow any of these rules.
	/// </summary>
	/// <returns>Returns the error message, or WIN / PASS when the trip is allowed.</returns>
	override public string checkRules ()
	{
		if (!isManadatoryLoaded) {
			return "Only the farmer can ride the raft";
		}
		// Positions already reflect the trip, so both the bank just left and the bank reached are
		// tested. Example: the farmer and goat cross, leaving the wolf and cabbage at the source
		// with no goat there, so neither rule fires and the trip passes.
		if ((sourcePositions ["wolf"] && sourcePositions ["goat"] && !sourcePositions [Manadatory]) ||
		    (destinationPositions ["wolf"]) && destinationPositions ["goat"] && !destinationPositions [Manadatory]) {
			return "The wolf will eat the goat if they left alone";
		}
		if ((sourcePositions ["cabbage"] && sourcePositions ["goat"] && !sourcePositions [Manadatory]) ||
		    (destinationPositions ["cabbage"] && destinationPositions ["goat"] && !destinationPositions [Manadatory])) {
			return "The goat will eat the cabbage if they left alone";
		}

		// Cleared only after every check passes; a rejected trip leaves the flag and the positions
		// as loaded.
		isManadatoryLoaded = false;

		// If it is the last trip on the boat
		if (checkWin ()) {
			return "WIN";
		} else {
			return "PASS";
		}
	}

	override public bool checkWin()
	{
		bool manadatoryAtDest = destinationPositions [Manadatory];
		bool goatAtDest = destinationPositions ["goat"];
		bool cabbageAtDest = destinationPositions ["cabbage"];
		bool wolfAtDest = destinationPositions ["wolf"];

		return (manadatoryAtDest && goatAtDest && cabbageAtDest && wolfAtDest);
	}

	override public void reset()
	{
		InitializePositions ();
	}
}
