/*
 * Checks raft crossings for three fathers and three girls. It tracks each character's shore in two
 * maps, plus a snapshot of the destination taken after the last accepted crossing. loadCharacter
 * moves one character across. checkRules then rejects an empty crossing, or a shore where a girl
 * is with another father but not her own. Otherwise it accepts the state and reports PASS or WIN.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class LevelFiveRules: Rules {
    Dictionary<string,bool> sourcePositions;
    Dictionary<string,bool> destinationPositions;
    /// <summary>
    /// Destination map as of the last accepted crossing; equality with it means the raft carried
    /// nobody.
    /// </summary>
    Dictionary<string,bool> previousDestinationPositions;

    public LevelFiveRules() {
        InitializeRules();
    }
    
    private void InitializeRules() {
        sourcePositions = new Dictionary<string, bool>();
        destinationPositions = new Dictionary<string, bool>();

        sourcePositions.Add("father1", true);
        sourcePositions.Add("father2", true);
        sourcePositions.Add("father3", true);
		sourcePositions.Add("girl1", true);
		sourcePositions.Add("girl2", true);
		sourcePositions.Add("girl3", true);
		
		destinationPositions.Add("father1", false);
		destinationPositions.Add("father2", false);
		destinationPositions.Add("father3", false);
		destinationPositions.Add("girl1", false);
		destinationPositions.Add("girl2", false);
		destinationPositions.Add("girl3", false);
        
		previousDestinationPositions = new Dictionary<string, bool>(destinationPositions);
    }
    
    public override int MaxBoatSize()
    {
        return 2;
    }

    /// <summary>
    /// The two maps are set opposite for each name moved, so loading a character twice puts it back
    /// where it was.
    /// </summary>
    public override void loadCharacter (String characterName, RCSideType sideType)        
    {
        switch (sideType) {
            case RCSideType.RCSource: {
                sourcePositions[characterName] = false;
                destinationPositions[characterName] = true;
                break;
            } 
            case RCSideType.RCDestination: {
                sourcePositions[characterName] = true;
                destinationPositions[characterName] = false;
                break;
            } 
            default:
                break;
        }
    }
    
    public override String checkRules() {
        // Each girl's rule is tried in turn on both shores. Example: girl1 and father2 on the
        // source without father1 fails the first girl rule.
        if (destinationPositions.SequenceEqual(previousDestinationPositions)) {
			return "Nobody in the raft";
		} else if (sourcePositions["girl1"] && !sourcePositions["father1"] && (sourcePositions["father2"] || sourcePositions["father3"]) ||
			       destinationPositions["girl1"] && !destinationPositions["father1"] && (destinationPositions["father2"] || destinationPositions["father3"])) {
        	return "No girl stays with strange men on shore.";
        } else if (sourcePositions["girl2"] && !sourcePositions["father2"] && (sourcePositions["father1"] || sourcePositions["father3"]) ||
		           destinationPositions["girl2"] && !destinationPositions["father2"] && (destinationPositions["father1"] || destinationPositions["father3"])) {
			return "No girl stays with strange men on shore.";
		} else if (sourcePositions["girl3"] && !sourcePositions["father3"] && (sourcePositions["father1"] || sourcePositions["father2"]) ||
			       destinationPositions["girl3"] && !destinationPositions["father3"] && (destinationPositions["father1"] || destinationPositions["father2"])) {
			return "No girl stays with strange men on shore.";
		} else {
			// Only an accepted state becomes the new snapshot, so after a rejection the next check
			// still compares against the last good state.
			previousDestinationPositions = new Dictionary<string, bool>(destinationPositions);
			if (checkWin()) {
			    return "WIN";
            } else {
                return "PASS";
            }
        }
    }
    
    public override bool checkWin() {
        return destinationPositions["father1"] && destinationPositions["father2"] && destinationPositions["father3"] && 
			   destinationPositions["girl1"] && destinationPositions["girl2"] && destinationPositions["girl3"];
    }

    /// <summary>
    /// Returns all six characters to the source shore and resets the snapshot to match.
    /// </summary>
    public override void reset() {
        InitializeRules();
	}
}
