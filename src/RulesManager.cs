/*
 * Holds the current level's rules in one static field and forwards each call to it. loadLevelRules
 * must run first, because the forwarders call through the field unchecked and throw while it is
 * null. Each load builds a fresh instance, while a level with no case keeps the previous rules.
 */
using UnityEngine;

public static class RulesManager{

	static Rules levelRules;

	public static void loadLevelRules(RCGameLevels currentLevel)
	{
		switch(currentLevel)
		{
		case RCGameLevels.Level1:
			levelRules = new LevelOneRules ();
			break;
		case RCGameLevels.Level2:
			levelRules = new LevelTwoRules ();
			break;
		case RCGameLevels.Level3:
			levelRules = new LevelThreeRules ();
			break;
		case RCGameLevels.Level4:
			levelRules = new LevelFourRules ();
			break;
		case RCGameLevels.Level5:
			levelRules = new LevelFiveRules ();
			break;
		case RCGameLevels.Level6:
			levelRules = new LevelSixRules ();
			break;
		case RCGameLevels.Level7:
			levelRules = new LevelSevenRules ();
			break;
		case RCGameLevels.Level8:
			levelRules = new LevelEightRules ();
			break;
		case RCGameLevels.Level9:
			levelRules = new LevelNineRules ();
			break;
		}
	}

	public static void loadCharacter(string characterName, RCSideType sideType)
	{
		levelRules.loadCharacter (characterName, sideType);
    }

	public static string checkRules ()
	{
		return levelRules.checkRules ();
    }

	public static bool checkWin()
	{
		return levelRules.checkWin();
    }

	public static void reset()
	{
		levelRules.reset ();
	}
}
