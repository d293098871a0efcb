/*
 * Judges raft trips for five people weighing 20, 40, 60, 80 and 90 kg. It keeps a flag per person
 * for reaching the destination and a signed running weight for the current trip, rejects trips
 * under 40 or over 100, and reports WIN once all five are across.
 */
using System;

public class LevelThreeRules : Rules {

	/// <summary>
	/// Loading from the source adds a weight and loading from the destination subtracts it, so a
	/// return trip gives a negative total and the checks use its absolute value.
	/// </summary>
	int totalWeight;
	private bool destW40, destW90, destW80, destW60, destW20;

	public LevelThreeRules()
	{
		InitializeRules ();
	}

	private void InitializeRules()
	{
		totalWeight = 0;
		destW40 = destW90 = destW80 = destW60 = destW20 = false;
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
			if (characterName.Equals("40kg")){
				totalWeight += 40;
				destW40 = true;
			} else if (characterName.Equals("90kg")){
				totalWeight += 90;
				destW90 = true;
			} else if (characterName.Equals("80kg")){
				totalWeight += 80;
				destW80 = true;
			} else if (characterName.Equals("60kg")){
				destW60 = true;
				totalWeight += 60;
			} else if (characterName.Equals("20kg")){
				destW20 = true;
				totalWeight += 20;
			}
			break;
		case RCSideType.RCDestination:
			if (characterName.Equals("40kg")){
				destW40 = false;
				totalWeight -= 40;
			} else if (characterName.Equals("90kg")){
				destW90 = false;
				totalWeight -= 90;
			} else if (characterName.Equals("80kg")){
				destW80 = false;
				totalWeight -= 80;
			} else if (characterName.Equals("60kg")){
				destW60 = false;
				totalWeight -= 60;
			} else if (characterName.Equals("20kg")){
				destW20 = false;
				totalWeight -= 20;
			}
			break;
		}
	}
		
	override public string checkRules ()
	{
		// The 20 kg person alone totals 20 and is refused. 60 plus 40 gives exactly 100 and
		// passes, while 90 plus 20 gives 110 and fails.
		if (Math.Abs(totalWeight) < 40) {
			return "Nobody in the raft";
		}
		if (Math.Abs(totalWeight) > 100) {
			return "The raft can only carry 100kg";
		}

		totalWeight = 0;

		if (checkWin ()) {
			return "WIN";
		} else {
			return "PASS";
		}
	}

	override public bool checkWin()
	{
		return (destW20 && destW40 && destW90 && destW80 && destW60);
	}

	override public void reset()
	{
		InitializeRules ();
	}
}
