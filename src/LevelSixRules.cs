/*
 * Judges raft trips for a family puzzle with a father, mother, two girls, two boys, a policeman
 * and a thief, each tracked as a flag in a source map and a destination map. loadCharacter moves a
 * person between the maps and toggles a rider flag for the three who can steer. checkRules needs
 * one of those three to have ridden, tests both banks against the three pairing bans, and reports
 * WIN once all eight are across.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LevelSixRules : Rules {

	private const string ManadatoryFather = "father";
	private const string ManadatoryMother = "mother";
	private const string ManadatoryPoliceman = "policeman";
	Dictionary<string, bool> sourcePositions, destinationPositions;
	/// <summary>
	/// Rider flags for the father, mother and policeman; each toggles on every load, so loading and
	/// then unloading one of them cancels out.
	/// </summary>
	private bool isManadatoryF, isManadatoryM, isManadatoryP;

	public LevelSixRules()
	{
		InitializeRules ();
	}

	private void InitializeRules()
	{
		sourcePositions = new Dictionary<string, bool> ();
		destinationPositions = new Dictionary<string, bool> ();

		sourcePositions.Add (ManadatoryFather, true);
		sourcePositions.Add (ManadatoryMother, true);
		sourcePositions.Add (ManadatoryPoliceman, true);
		sourcePositions.Add ("thief", true);
		sourcePositions.Add ("girl1", true);
		sourcePositions.Add ("girl2", true);
		sourcePositions.Add ("boy1", true);
		sourcePositions.Add ("boy2", true);

		destinationPositions.Add (ManadatoryFather, false);
		destinationPositions.Add (ManadatoryMother, false);
		destinationPositions.Add (ManadatoryPoliceman, false);
		destinationPositions.Add ("thief", false);
		destinationPositions.Add ("girl1", false);
		destinationPositions.Add ("girl2", false);
		destinationPositions.Add ("boy1", false);
		destinationPositions.Add ("boy2", false);

		isManadatoryF = isManadatoryM = isManadatoryP = false;
	}

	public override int MaxBoatSize()
	{
		return 2;
	}

	override public void loadCharacter(string characterName, RCSideType sideType)
	{
		switch(sideType)
		{
		case RCSideType.RCSource:
			// A name outside the initial set is added to both maps by the indexer rather than
			// rejected.
			sourcePositions [characterName] = false;
			destinationPositions [characterName] = true;
			if (characterName.Equals (ManadatoryFather)) {
				isManadatoryF = !isManadatoryF;
			} else if (characterName.Equals (ManadatoryMother)) {
				isManadatoryM = !isManadatoryM;
			} else if (characterName.Equals (ManadatoryPoliceman)) {
				isManadatoryP = !isManadatoryP;
			}
			break;
		case RCSideType.RCDestination:
			sourcePositions [characterName] = true;
			destinationPositions [characterName] = false;
			if (characterName.Equals (ManadatoryFather)) {
				isManadatoryF = !isManadatoryF;
			} else if (characterName.Equals (ManadatoryMother)) {
				isManadatoryM = !isManadatoryM;
			} else if (characterName.Equals (ManadatoryPoliceman)) {
				isManadatoryP = !isManadatoryP;
			}
			break;
		}
	}
		
	override public string checkRules ()
	{
		// Fails only when none of the three moved; passengers carry no flag, so two children alone
		// cannot make a trip.
		if (!isManadatoryP && !isManadatoryF && !isManadatoryM) {
			return "Only the Father, the Mother and the Policeman know how to ride the raft";
		}
		// Positions already include the trip, so both banks are tested. Example: the father and
		// girl1 cross while the mother stays behind; the destination then holds the father and
		// girl1 without her, and the trip is rejected.
		if ((sourcePositions [ManadatoryFather] 
		    && (sourcePositions ["girl1"] || sourcePositions ["girl2"]) && !sourcePositions[ManadatoryMother]) ||
		    (destinationPositions [ManadatoryFather]
		    && (destinationPositions ["girl1"] || destinationPositions ["girl2"]) && !destinationPositions[ManadatoryMother])) {
			return "The Father cannot stay with any of the daughters, without their Mother's presence";
		}
		// Mirror rule for the mother with either son, lifted by the father's presence.
		if ((sourcePositions [ManadatoryMother] &&
		    (sourcePositions ["boy1"] || sourcePositions ["boy2"]) && !sourcePositions [ManadatoryFather]) ||
		    (destinationPositions [ManadatoryMother] &&
		    (destinationPositions ["boy1"] || destinationPositions ["boy2"]) && !destinationPositions [ManadatoryFather])) {
			return "The Mother cannot stay with any of the sons, without their Father's presence";
		}
		// The thief may be alone or with the policeman, but any family member on his bank without
		// the policeman rejects the trip.
		if ((sourcePositions ["thief"] && !sourcePositions [ManadatoryPoliceman] && 
		    (sourcePositions [ManadatoryFather] || sourcePositions [ManadatoryMother] ||
		    sourcePositions ["girl1"] || sourcePositions ["girl2"] || sourcePositions ["boy1"] || sourcePositions ["boy2"])) ||
		    (destinationPositions ["thief"] && !destinationPositions [ManadatoryPoliceman] && 
		    (destinationPositions [ManadatoryFather] || destinationPositions [ManadatoryMother] ||
		    destinationPositions ["girl1"] || destinationPositions ["girl2"] || destinationPositions ["boy1"] || destinationPositions ["boy2"]))) {
			return "The thief cannot stay with any family member, if the Policeman is not there";
		}

		// Reached only when every ban holds; a rejected trip keeps the flags and positions as
		// loaded.
		isManadatoryF = isManadatoryM = isManadatoryP = false;

		if (checkWin ()) {
			return "WIN";
		} else {
			return "PASS";
		}
	}

	override public bool checkWin()
	{
		bool manadatoryFatherAtDest = destinationPositions [ManadatoryFather];
		bool manadatoryMotherAtDest = destinationPositions [ManadatoryMother];
		bool manadatoryPolicemanAtDest = destinationPositions [ManadatoryPoliceman];

		bool girl1AtDest = destinationPositions ["girl1"];
		bool girl2AtDest = destinationPositions ["girl2"];
		bool boy1AtDest = destinationPositions ["boy1"];
		bool boy2AtDest = destinationPositions ["boy2"];

		bool thiefAtDest = destinationPositions ["thief"];

		// All eight people must be at the destination.
		return (manadatoryFatherAtDest && manadatoryMotherAtDest && manadatoryPolicemanAtDest
			&& girl1AtDest && girl2AtDest && boy1AtDest && boy2AtDest && thiefAtDest);
	}

	override public void reset()
	{
		InitializeRules ();
	}
}
