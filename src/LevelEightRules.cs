/*
 * Checks each raft crossing in a puzzle with three dogs and three cats of three sizes. It keeps
 * one map per shore of who stands there and a map of who was loaded since the last accepted
 * crossing. loadCharacter moves a character between shores and flips its in-raft flag. checkRules
 * then tests the new state against the rules in a fixed order and returns a message, or PASS or
 * WIN. Only an accepted crossing refreshes the destination snapshot and clears the in-raft flags,
 * so checkRules is meant to follow the loads of one crossing.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class LevelEightRules: Rules {
	/// <summary>
	/// Each shore map holds all six character keys, and true means the character stands on that
	/// shore; loadCharacter sets the two maps opposite for every key it touches.
	/// </summary>
	Dictionary<string, bool> sourcePositions;
	Dictionary<string, bool> destinationPositions;
	/// <summary>
	/// Copy of the destination map as it was after the last accepted crossing, used to detect a
	/// crossing in which nobody moved.
	/// </summary>
	Dictionary<string, bool> preDestinationPositions;
	/// <summary>
	/// True for a character loaded an odd number of times since the last accepted crossing; the
	/// medium-size pairing rules read it.
	/// </summary>
	Dictionary<string, bool> inBoatCharacters;

	public LevelEightRules() {
		InitializePositions();
	}

	private void InitializePositions() {
		sourcePositions = new Dictionary<string, bool>();
		destinationPositions = new Dictionary<string, bool>();
		preDestinationPositions = new Dictionary<string, bool>();
		inBoatCharacters = new Dictionary<string, bool>();

		sourcePositions.Add("big_dog", true);
		sourcePositions.Add("medium_dog", true);
		sourcePositions.Add("small_dog", true);
		sourcePositions.Add("big_cat", true);
		sourcePositions.Add("medium_cat", true);
		sourcePositions.Add("small_cat", true);

		destinationPositions.Add("big_dog", false);
		destinationPositions.Add("medium_dog", false);
		destinationPositions.Add("small_dog", false);
		destinationPositions.Add("big_cat", false);
		destinationPositions.Add("medium_cat", false);
		destinationPositions.Add("small_cat", false);

		// The snapshot starts equal to the empty destination shore, so a check before any load
		// returns Nobody in the raft.
		preDestinationPositions = new Dictionary<string, bool>(destinationPositions);

		inBoatCharacters.Add("big_dog", false);
		inBoatCharacters.Add("medium_dog", false);
		inBoatCharacters.Add("small_dog", false);
		inBoatCharacters.Add("big_cat", false);
		inBoatCharacters.Add("medium_cat", false);
		inBoatCharacters.Add("small_cat", false);
	}

	public override int MaxBoatSize() {
		return 2;
	}

	/// <summary>
	/// Loading the same character twice puts it back on its shore and clears its in-raft flag
	/// again.
	/// </summary>
	public override void loadCharacter (String characterName, RCSideType sideType)        
	{
		switch (sideType) {
		case RCSideType.RCSource: {
			sourcePositions[characterName] = false;
			destinationPositions[characterName] = true;
			inBoatCharacters[characterName] = !inBoatCharacters[characterName];
			break;
		} 
		case RCSideType.RCDestination: {
			sourcePositions[characterName] = true;
			destinationPositions[characterName] = false;
			inBoatCharacters[characterName] = !inBoatCharacters[characterName];
			break;
		} 
		default:
			break;
		}
	}

	public override String checkRules() {
		// Counts match keys by suffix and presence: with big_dog, medium_dog and small_cat on the
		// source, 2 dogs against 1 cat fails the outnumbering rule.
		int numberOfDogsAtSource = NumborOfCharacterAtSide("dog", sourcePositions);
		int numberOfDogsAtDestination = NumborOfCharacterAtSide("dog", destinationPositions);
		int numberOfCatsAtSource = NumborOfCharacterAtSide("cat", sourcePositions);
		int numberOfCatsAtDestination = NumborOfCharacterAtSide("cat", destinationPositions);

		// Rules are tried in this order and the first one that fails decides the message, so an
		// empty crossing is reported before any rule breach.
		if (destinationPositions.SequenceEqual(preDestinationPositions)) {
			return "Nobody in the raft";
		} else if (numberOfCatsAtSource > 0 && numberOfDogsAtSource > numberOfCatsAtSource ||
		numberOfCatsAtDestination > 0 && numberOfDogsAtDestination > numberOfCatsAtDestination) {
			return "Cats are outnumbered by dogs";
		} else if (IsMediumDogAloneWidthOtherAtSide(sourcePositions) || IsMediumDogAloneWidthOtherAtSide(destinationPositions)) {
			return "The medium dog is left alone with another dog";
		} else if (IsMediumCatAloneWidthOtherAtSide(sourcePositions) || IsMediumCatAloneWidthOtherAtSide(destinationPositions)) {
			return "The medium cat is left alone with another cat";
		} else if (inBoatCharacters["medium_dog"] && inBoatCharacters["big_dog"] || 
		   inBoatCharacters["medium_dog"] && inBoatCharacters["small_dog"]) {
			// These read the in-raft flags, so they reject a medium animal crossing with one of
			// its kind even when both shores are allowed.
			return "The medium dog can't be trasported with another dog";
		} else if (inBoatCharacters["medium_cat"] && inBoatCharacters["big_cat"] || 
		   inBoatCharacters["medium_cat"] && inBoatCharacters["small_cat"]) {
			return "The medium cat can't be trasported with another cat";
		} else {
			// Valid solution
			preDestinationPositions = new Dictionary<string, bool>(destinationPositions);
			// Clearing the in-raft flags starts the next crossing from an empty raft; a rejected
			// crossing leaves them as they were.
			ResetInBoatCharacters();
			if (checkWin()) {
				return "WIN";
			} else {
				return "PASS";
			}
		}
	}
	
	public override bool checkWin() {
		return destinationPositions["big_dog"] && destinationPositions["medium_dog"] && destinationPositions["small_dog"] &&
			destinationPositions["big_cat"] && destinationPositions["medium_cat"] && destinationPositions["small_cat"];
	}

	/// <summary>
	/// Rebuilds all four maps, which puts every character back on the source shore.
	/// </summary>
	public override void reset() {
		InitializePositions();
	}

	/// <summary>
	/// Replaces the map with a new one holding the same keys, each set to false.
	/// </summary>
	private void ResetInBoatCharacters () {
		Dictionary<string, bool> new_boat = new Dictionary<string, bool>();
		foreach (KeyValuePair<string, bool> pair in inBoatCharacters) {
		    new_boat.Add(pair.Key, false);
		}
		inBoatCharacters = new_boat;
	}

	/// <summary>
	/// Counts entries whose key ends with the suffix and whose value is true, so "dog" counts each
	/// of big_dog, medium_dog and small_dog present on that side.
	/// </summary>
	private int NumborOfCharacterAtSide(string characterLastName, Dictionary<string, bool> side) {
		int numberOfCharacters = 0;
		foreach (KeyValuePair<string, bool> pair in side) {
			if(pair.Key.EndsWith(characterLastName) && pair.Value) {
				numberOfCharacters++;
			}
		}
		return numberOfCharacters;
	}

	/// <summary>
	/// The small pairing is tested first: with medium, small and big dogs all on one side, the
	/// first branch runs, finds big_dog present and returns false without testing the big pairing.
	/// </summary>
	private bool IsMediumDogAloneWidthOtherAtSide(Dictionary<string, bool> side) {
		bool isAlone = false;
		if (side["medium_dog"] && side["small_dog"]) {
			isAlone = true;
			foreach (KeyValuePair<string, bool> pair in side) {
			    if (pair.Key.Equals("medium_dog") || pair.Key.Equals("small_dog")) {
					continue;
			    } else if(pair.Value) {
					isAlone = false;
					break;
				}
			}
	    } else if (side["medium_dog"] && side["big_dog"]) {
			isAlone = true;
			foreach (KeyValuePair<string, bool> pair in side) {
			    if (pair.Key.Equals("medium_dog") || pair.Key.Equals("big_dog")) {
					continue;
			    } else if(pair.Value) {
					isAlone = false;
					break;
				}
			}
		}
		return isAlone;
	}

	/// <summary>
	/// Same test for cats: true only for medium_cat with exactly one of small_cat or big_cat and no
	/// other character on that side.
	/// </summary>
	private bool IsMediumCatAloneWidthOtherAtSide(Dictionary<string, bool> side) {
		bool isAlone = false;
		if (side["medium_cat"] && side["small_cat"]) {
			isAlone = true;
			foreach (KeyValuePair<string, bool> pair in side) {
			    if (pair.Key.Equals("medium_cat") || pair.Key.Equals("small_cat")) {
					continue;
			    } else if(pair.Value) {
					isAlone = false;
					break;
				}
			}
		} else if (side["medium_cat"] && side["big_cat"]) {
			isAlone = true;
			foreach (KeyValuePair<string, bool> pair in side) {
			    if (pair.Key.Equals("medium_cat") || pair.Key.Equals("big_cat")) {
					continue;
			    } else if(pair.Value) {
					isAlone = false;
					break;
				}
			}
		}
		return isAlone;
	}
}
