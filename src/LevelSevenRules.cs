/*
 * Judges raft trips for three thieves, who stole 3, 5 and 8, and three money bags worth the same.
 * Thieves sit in side-to-flag maps, while each bag's value is held in the map of the side it is on
 * and is zero in the other. loadCharacter moves a thief or a bag and toggles a per-thief rider
 * flag. checkRules then sums the money and the stolen amounts on each side, rejects any thief or
 * group of thieves left with more money than they stole, and reports WIN when every thief and bag
 * has reached the destination.
 */
using System;
using System.Collections.Generic;

public class LevelSevenRules : Rules {

	private const string Manadatorythief1 = "thief1";
	private const string Manadatorythief2 = "thief2";
	private const string Manadatorythief3 = "thief3";
	Dictionary<string, bool> sourcePositions, destinationPositions;
	/// <summary>
	/// Maps each thief to the amount he stole; it is used both as a single thief's limit and,
	/// summed, as a group limit.
	/// </summary>
	Dictionary<string, int> thiefStolen;
	/// <summary>
	/// A bag's value sits under its name on its current side and is zero on the other, so summing a
	/// whole map gives that side's total.
	/// </summary>
	Dictionary<string, int> moneySourcePositions, moneyDestinationPositions;
	private bool isManadatory1, isManadatory2, isManadatory3;

	public LevelSevenRules()
	{
		InitializeRules ();
	}

	private void InitializeRules()
	{
		sourcePositions = new Dictionary<string, bool> ();
		destinationPositions = new Dictionary<string, bool> ();
		moneySourcePositions = new Dictionary<string, int> ();
		moneyDestinationPositions = new Dictionary<string, int> ();
		thiefStolen = new Dictionary<string, int> ();

		sourcePositions.Add (Manadatorythief1, true);
		sourcePositions.Add (Manadatorythief2, true);
		sourcePositions.Add (Manadatorythief3, true);

		moneySourcePositions.Add ("3k", 3);
		moneySourcePositions.Add ("5k", 5);
		moneySourcePositions.Add ("8k", 8);

		destinationPositions.Add (Manadatorythief1, false);
		destinationPositions.Add (Manadatorythief2, false);
		destinationPositions.Add (Manadatorythief3, false);

		moneyDestinationPositions.Add ("3k", 0);
		moneyDestinationPositions.Add ("5k", 0);
		moneyDestinationPositions.Add ("8k", 0);

		thiefStolen.Add (Manadatorythief1, 3);
		thiefStolen.Add (Manadatorythief2, 5);
		thiefStolen.Add (Manadatorythief3, 8);

		isManadatory1 = isManadatory2 = isManadatory3 = false;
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
			// Any name ending in "k" is treated as a bag: its value moves across and the side it
			// left drops to zero. A bag name that is not in the map throws on the read.
			if (characterName.EndsWith ("k")) {
				moneyDestinationPositions [characterName] = moneySourcePositions [characterName];
				moneySourcePositions [characterName] = 0;
			} else {
				sourcePositions [characterName] = false;
				destinationPositions [characterName] = true;
			}
			// Only thieves toggle a rider flag, so moving bags alone cannot satisfy the rider
			// check. Toggling means that loading and then unloading the same thief cancels out.
			if (characterName.Equals (Manadatorythief1)) {
				isManadatory1 = !isManadatory1;
			} else if (characterName.Equals (Manadatorythief2)) {
				isManadatory2 = !isManadatory2;
			} else if (characterName.Equals (Manadatorythief3)) {
				isManadatory3 = !isManadatory3;
			}
			break;
		case RCSideType.RCDestination:
			if (characterName.EndsWith ("k")) {
				moneySourcePositions [characterName] = moneyDestinationPositions [characterName];
				moneyDestinationPositions [characterName] = 0;
			} else {
				sourcePositions [characterName] = true;
				destinationPositions [characterName] = false;
			}
			if (characterName.Equals (Manadatorythief1)) {
				isManadatory1 = !isManadatory1;
			} else if (characterName.Equals (Manadatorythief2)) {
				isManadatory2 = !isManadatory2;
			} else if (characterName.Equals (Manadatorythief3)) {
				isManadatory3 = !isManadatory3;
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
		int sourceLeftMoneyValue = GetCurrentValueForSide (moneySourcePositions);
		int destinationMoneyValue = GetCurrentValueForSide (moneyDestinationPositions);

		// Sums what the thieves present on each side stole; zero means no thief is there.
		int sourceLeftStolenValue = GetStolenValueForSide (sourcePositions);
		int destinationStolenValue = GetStolenValueForSide (destinationPositions);

		if (!isManadatory1 && !isManadatory2 && !isManadatory3) {
			return "Nobody in the raft";
		}

		// Example: thief1 alone at the source with the 3k and 5k bags sees 8, which is more than
		// his 3, so the trip is rejected.
		if (IsThieveAloneAtSide (Manadatorythief1, sourcePositions) 
			&& sourceLeftMoneyValue > thiefStolen [Manadatorythief1]) {
			return "No thief was to be left alone with objects worth more than what he stole";
		}
		if (IsThieveAloneAtSide (Manadatorythief1, destinationPositions) 
			&& destinationMoneyValue > thiefStolen [Manadatorythief1]) {
			return "No thief was to be left alone with objects worth more than what he stole";
		}

		if (IsThieveAloneAtSide (Manadatorythief2, sourcePositions)
			&& sourceLeftMoneyValue > thiefStolen [Manadatorythief2]) {
			return "No thief was to be left alone with objects worth more than what he stole";
		}
		if (IsThieveAloneAtSide (Manadatorythief2, destinationPositions) 
			&& destinationMoneyValue > thiefStolen [Manadatorythief2]) {
			return "No thief was to be left alone with objects worth more than what he stole";
		}

		if (IsThieveAloneAtSide (Manadatorythief3, sourcePositions) 
			&& sourceLeftMoneyValue > thiefStolen [Manadatorythief3]) {
			return "No thief was to be left alone with objects worth more than what he stole";
		}
		if (IsThieveAloneAtSide (Manadatorythief3, destinationPositions) 
			&& destinationMoneyValue > thiefStolen [Manadatorythief3]) {
			return "No thief was to be left alone with objects worth more than what he stole";
		}

		// Group limit: thief1 and thief2 at the destination stole 8 together, so the 3k and 8k
		// bags there (11) reject the trip. Sides with no thief are exempt.
		if ((sourceLeftStolenValue > 0 && sourceLeftMoneyValue > sourceLeftStolenValue)
			|| (destinationStolenValue > 0 && destinationMoneyValue > destinationStolenValue)) {
			return "No thieves were to be left with objects worth more than what they stole together";
		}

		// Rider flags clear only after every check passes.
		isManadatory1 = isManadatory2 = isManadatory3 = false;

		// If it is the last trip on the boat
		if (checkWin ()) {
			return "WIN";
		} else {
			return "PASS";
		}
	}

	override public bool checkWin()
	{
		bool destThief1 = destinationPositions [Manadatorythief1];
		bool destThief2 = destinationPositions [Manadatorythief2];
		bool destThief3 = destinationPositions [Manadatorythief3];
		// A bag counts as at the destination when its value there is above zero.
		bool moneyThief1 = moneyDestinationPositions ["3k"] > 0;
		bool moneyThief2 = moneyDestinationPositions ["5k"] > 0;
		bool moneyThief3 = moneyDestinationPositions ["8k"] > 0;

		return (destThief1 && destThief2 && destThief3 &&
			moneyThief1 && moneyThief2 && moneyThief3);
	}

	override public void reset()
	{
		InitializeRules ();
	}

	/// <summary>
	/// Returns false when the thief is not on this side. Otherwise it returns true only if no other
	/// thief is there, because bags are kept in separate maps.
	/// </summary>
	private bool IsThieveAloneAtSide(string thiefName, Dictionary<string, bool> side)
	{
		if (!side [thiefName]) {
			return false;
		}
		
		bool isAlone = true;
		foreach (var position in side) {
			if (!position.Key.Equals (thiefName) && position.Value) {
				isAlone = false;
			}
		}
		return isAlone;
	}

	private int GetCurrentValueForSide(Dictionary<string, int> side)
	{
		int value = 0; 
		foreach (var position in side) {
			value += position.Value;
		}
		return value;
	}

	private int GetStolenValueForSide(Dictionary<string, bool> side)
	{
		int stolen = 0;
		foreach (var position in side) {
			if (position.Value) {
				stolen += thiefStolen [position.Key];
			}
		}
		return stolen;
	}
}
