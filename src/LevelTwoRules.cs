/*
 * Judges trips for three workers and two children by counting who is at the destination and
 * comparing those counts with the ones at the last accepted trip; the difference is who rode. WIN
 * needs all three workers and both children across.
 */
using System;
using UnityEngine;

public class LevelTwoRules : Rules {

	int destNoAdults, destNoChildren, prevDestNoAdults, prevDestNoChilderen;

	public LevelTwoRules()
	{
		InitializeRules ();
	}

	private void InitializeRules()
	{
		destNoAdults = destNoChildren = prevDestNoAdults = prevDestNoChilderen = 0;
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
			if (characterName.Equals("worker")){
				destNoAdults++;
			} else {
				destNoChildren++;
			}
			break;
		case RCSideType.RCDestination:
			if (characterName.Equals("worker")){
				destNoAdults--;
			} else {
				destNoChildren--;
			}
			break;
		}
	}
		
	override public string checkRules ()
	{
		// Absolute differences cover return trips. Example: a worker and a child crossing give 1
		// and 1 and are rejected, while two children give 0 and 2 and pass.
		int noAdults = Math.Abs (destNoAdults - prevDestNoAdults);
		int noChildren = Math.Abs (destNoChildren - prevDestNoChilderen);

		if (noAdults == 0 && noChildren == 0) {
			return "Nobody in the raft";
		}
		if (noAdults > 1) {
			return "Raft can only hold one worker";
		}
		if (noAdults == 1 && noChildren > 0) {
			return "Raft can't hold a worker with child";
		}

		// The baseline moves only when the trip passes.
		prevDestNoAdults = destNoAdults;
		prevDestNoChilderen = destNoChildren;

		if (checkWin ()) {
			return "WIN";
		} else {
			return "PASS";
		}
	}

	override public bool checkWin()
	{
		bool allAdultsAtDest = destNoAdults == 3;
		bool allChildrenAtDest = destNoChildren == 2;

		return (allAdultsAtDest && allChildrenAtDest);
	}

	override public void reset()
	{
		InitializeRules ();
	}
}
