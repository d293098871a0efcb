/*
 * Times crossings in which five characters each cost a fixed number of seconds, starting from a
 * 30-second budget. loadCharacter only sets or clears a character's destination flag. checkRules
 * finds the flags that changed since its previous call and charges the larger of the recorded
 * times. It returns EMPTY, TIMEOUT, WIN, RESET or the remaining seconds as text.
 */
using System;

public class LevelNineRules: Rules
{
    int totalTime;
    /// <summary>
    /// Each destN flag tells whether the character costing N seconds (policeman 1, father 3, mother
    /// 6, girl 8, boy 12) is on the destination; the prev flags hold their values at the last
    /// check.
    /// </summary>
    bool dest1Sec, dest3Sec, dest6Sec, dest8Sec, dest12Sec, prevDest1Sec, prevDest3Sec, prevDest6Sec, prevDest8Sec, prevDest12Sec, moveBoat, resetRequired;
	
    public LevelNineRules() {
        InitializeRules();
    }
    
    private void InitializeRules() {
		totalTime = 30;
		dest1Sec = dest3Sec = dest6Sec = dest8Sec = dest12Sec = prevDest1Sec = prevDest3Sec = prevDest6Sec = prevDest8Sec = prevDest12Sec = moveBoat = resetRequired = false;
    }
    
    public override int MaxBoatSize()
    {
        return 2;
    }

    public override void loadCharacter (String characterName, RCSideType sideType)        
    {
        switch (sideType) {
            case RCSideType.RCSource: {
                if(characterName.Equals("policeman")) {
					dest1Sec = true;
				} else if(characterName.Equals("father")) {
					dest3Sec = true;
				} else if(characterName.Equals("mother")) {
					dest6Sec = true;
				} else if(characterName.Equals("girl")) {
					dest8Sec = true;
				} else if(characterName.Equals("boy")) {
					dest12Sec = true;
				}
                break;
            } 
            case RCSideType.RCDestination: {
                if(characterName.Equals("policeman")) {
					dest1Sec = false;
				} else if(characterName.Equals("father")) {
					dest3Sec = false;
				} else if(characterName.Equals("mother")) {
					dest6Sec = false;
				} else if(characterName.Equals("girl")) {
					dest8Sec = false;
				} else if(characterName.Equals("boy")) {
					dest12Sec = false;
				}
                break;
            } 
            default:
                break;
        }
    }
    
    public override String checkRules() {
        if(resetRequired) {
		    return "RESET";
		}
		
		int time1 = 0, time2 = 0;
		// The first changed flag fills time1 and a later one time2: with policeman and boy both
		// moved, time1 is 1, time2 is 12, and 30 drops to 18.
		if(prevDest1Sec != dest1Sec) {
		    prevDest1Sec = dest1Sec;
			if(time1 == 0) {
			    time1 = 1;
			} else {
			    time2 = 1;
			}
			moveBoat = true;
		}
		
		if(prevDest3Sec != dest3Sec) {
		    prevDest3Sec = dest3Sec;
			if(time1 == 0) {
				time1 = 3;
			} else {
				time2 = 3;
			}
			moveBoat = true;
		}
		
		if(prevDest6Sec != dest6Sec) {
		    prevDest6Sec = dest6Sec;
			if(time1 == 0) {
				time1 = 6;
			} else {
				time2 = 6;
			}
			moveBoat = true;
		}
		
		if(prevDest8Sec != dest8Sec) {
		    prevDest8Sec = dest8Sec;
			if(time1 == 0) {
				time1 = 8;
			} else {
				time2 = 8;
			}
			moveBoat = true;
		}
		
		if(prevDest12Sec != dest12Sec) {
		    prevDest12Sec = dest12Sec;
			if(time1 == 0) {
				time1 = 12;
			} else {
				time2 = 12;
			}
			moveBoat = true;
		}
		
        if(!moveBoat) {
		    return "EMPTY";
		}
        
		
        totalTime -= (time1 > time2) ? time1 : time2;
		moveBoat = false;
		
		// Running out of time latches resetRequired, so every later check returns RESET until
		// reset is called.
		if(totalTime < 1) {
		    resetRequired = true;
			return "TIMEOUT";
		}
		
        if (checkWin()) {
            return "WIN";
        }

        return totalTime.ToString();

    }
    
    public override bool checkWin() {
        return dest1Sec && dest3Sec && dest6Sec && dest8Sec && dest12Sec;
    }

    public override void reset() {
        InitializeRules();
	}
}
