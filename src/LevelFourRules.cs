/*
 * Checks raft crossings for three policemen and three thieves by keeping counts per shore instead
 * of per character. loadCharacter shifts one count between shores, counting the name policeman as
 * a policeman and any other name as a thief. checkRules compares the counts with the last accepted
 * ones and applies the outnumbering rule.
 */
using System;

public class LevelFourRules:Rules
{
    /// <summary>
    /// C counts thieves and M policemen; the prev fields hold the counts after the last accepted
    /// crossing.
    /// </summary>
    int sourceNoC, sourceNoM, destNoC, destNoM, prevSourceNoM, prevSourceNoC, prevDestNoM, prevDestNoC;
    
    public LevelFourRules()
    {
        InitializeRules();
    }
    
    private void InitializeRules() {
        sourceNoC = prevSourceNoC = 3;
        sourceNoM = prevSourceNoM = 3;
        destNoC = prevDestNoC = 0;
        destNoM = prevDestNoM = 0;
    }
    
    public override int MaxBoatSize()
    {
        return 2;
    }

    public override void loadCharacter (String characterName, RCSideType sideType)        
    {
        switch (sideType) {
        case RCSideType.RCSource:
            if (characterName.Equals ("policeman")) {
                sourceNoM--;
                destNoM++;
            } else {
                sourceNoC--;
                destNoC++;
            }
            break;
        case RCSideType.RCDestination:
            if (characterName.Equals ("policeman")) {
                sourceNoM++;
                destNoM--;
            } else {
                sourceNoC++;
                destNoC--;
            }
            break;
        default:
            break;
        }
    }
    
    public override String checkRules() {
        if (sourceNoC == prevSourceNoC && sourceNoM == prevSourceNoM && destNoC == prevDestNoC && destNoM == prevDestNoM) {
            return "Nobody in the raft";
        } else if ((sourceNoC > sourceNoM && sourceNoM > 0) || (destNoC > destNoM && destNoM > 0)) {
            return "Policemen are outnumbered by theives";
        } else {
            // Valid boat setup
            prevSourceNoC = sourceNoC;
            prevSourceNoM = sourceNoM;
            prevDestNoC = destNoC;
            prevDestNoM = destNoM;
            if (checkWin()) {
                return "WIN";
            } else {
                return "PASS";
            }
        }
    }
    
    public override bool checkWin() {
        return destNoM == 3 && destNoC == 3;
    }

    public override void reset() {
        InitializeRules();
	}
}
