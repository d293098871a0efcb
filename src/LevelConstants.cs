/*
 * Supplies fixed data for nine levels, with each method a switch on RCGameLevels. Instruction and
 * solution texts are loaded on demand as TextAssets from Text/instructions/instructions_N and
 * Text/solutions/solution_N under a Resources folder, so moving or renaming those assets changes
 * what is returned. The numeric tables share no state. In those tables, a level that is not listed
 * keeps the starting value: 0 for steps, moves and time, and 1 for stars.
 */
using UnityEngine;

public static class LevelConstants
{
	/// <summary>
	/// Returns the whole text of the level's asset. For example, Level3 reads
	/// Text/instructions/instructions_3.
	/// </summary>
	public static string InstructionsForLevel(RCGameLevels level)
	{
		string instructions = string.Empty;
		
		TextAsset bindata = null;

		switch (level) {
			case RCGameLevels.Level1:
					bindata = (TextAsset)Resources.Load ("Text/instructions/instructions_1", typeof(TextAsset));
		      break;
			case RCGameLevels.Level2:
					bindata = (TextAsset)Resources.Load ("Text/instructions/instructions_2", typeof(TextAsset));
				break;
			case RCGameLevels.Level3:
					bindata = (TextAsset)Resources.Load ("Text/instructions/instructions_3", typeof(TextAsset));
				break;
			case RCGameLevels.Level4:
					bindata = (TextAsset)Resources.Load ("Text/instructions/instructions_4", typeof(TextAsset));
				break;
			case RCGameLevels.Level5:
					bindata = (TextAsset)Resources.Load ("Text/instructions/instructions_5", typeof(TextAsset));
				break;
			case RCGameLevels.Level6:
					bindata = (TextAsset)Resources.Load ("Text/instructions/instructions_6", typeof(TextAsset));
				break;
			case RCGameLevels.Level7:
					bindata = (TextAsset)Resources.Load ("Text/instructions/instructions_7", typeof(TextAsset));
				break;
			case RCGameLevels.Level8:
				bindata = (TextAsset)Resources.Load ("Text/instructions/instructions_8", typeof(TextAsset));
				break;
			case RCGameLevels.Level9:
					bindata = (TextAsset)Resources.Load ("Text/instructions/instructions_9", typeof(TextAsset));
				break;
		}
		instructions = bindata.text;
		return instructions;
	}

	/// <summary>
	/// Follows the same pattern with the solutions folder. bindata is declared in the Level1 case
	/// and reused by the later cases, because all cases of a switch share one scope.
	/// </summary>
	public static string SolutionForLevel(RCGameLevels level)
	{
		string solution = string.Empty;
		
		switch (level) {
		case RCGameLevels.Level1:
				TextAsset bindata = (TextAsset)Resources.Load ("Text/solutions/solution_1", typeof(TextAsset));
				solution = bindata.text;
			break;
		case RCGameLevels.Level2:
				bindata = (TextAsset)Resources.Load ("Text/solutions/solution_2", typeof(TextAsset));
				solution = bindata.text;
			break;
		case RCGameLevels.Level3:
				bindata = (TextAsset)Resources.Load ("Text/solutions/solution_3", typeof(TextAsset));
				solution = bindata.text;
			break;
		case RCGameLevels.Level4:
				bindata = (TextAsset)Resources.Load ("Text/solutions/solution_4", typeof(TextAsset));
				solution = bindata.text;
			break;
		case RCGameLevels.Level5:
				bindata = (TextAsset)Resources.Load ("Text/solutions/solution_5", typeof(TextAsset));
				solution = bindata.text;
			break;
		case RCGameLevels.Level6:
				bindata = (TextAsset)Resources.Load ("Text/solutions/solution_6", typeof(TextAsset));
				solution = bindata.text;
			break;
		case RCGameLevels.Level7:
				bindata = (TextAsset)Resources.Load ("Text/solutions/solution_7", typeof(TextAsset));
				solution = bindata.text;
			break;
		case RCGameLevels.Level8:
				bindata = (TextAsset)Resources.Load ("Text/solutions/solution_8", typeof(TextAsset));
				solution = bindata.text;
			break;
		case RCGameLevels.Level9:
				bindata = (TextAsset)Resources.Load ("Text/solutions/solution_9", typeof(TextAsset));
				solution = bindata.text;
			break;
		}

		return solution;
	}
	
	/// <summary>
	/// Step counts are 2 for levels 1 to 3, 3 for levels 4, 5 and 9, and 4 for levels 6 to 8.
	/// </summary>
	public static int SolutionStepsForLevel(RCGameLevels level)
	{
		int steps = 0;
		
		switch (level) {
		case RCGameLevels.Level1:
			steps = 2;
			break;
		case RCGameLevels.Level2:
			steps = 2;
			break;
		case RCGameLevels.Level3:
			steps = 2;
			break;
		case RCGameLevels.Level4:
			steps = 3;
			break;
		case RCGameLevels.Level5:
			steps = 3;
			break;
		case RCGameLevels.Level6:
			steps = 4;
			break;
		case RCGameLevels.Level7:
			steps = 4;
			break;
		case RCGameLevels.Level8:
			steps = 4;
			break;
		case RCGameLevels.Level9:
			steps = 3;
			break;
		}
		
		return steps;
	}

	/// <summary>
	/// Reference move counts per level, all odd. Level6 has the highest at 17, and Level1 and
	/// Level9 share the lowest at 7.
	/// </summary>
	public static int BestMovesForLevel(RCGameLevels level)
	{
		int bestMoves = 0;
		
		switch (level) {
		case RCGameLevels.Level1:
			bestMoves = 7;
			break;
		case RCGameLevels.Level2:
			bestMoves = 13;
			break;
		case RCGameLevels.Level3:
			bestMoves = 9;
			break;
		case RCGameLevels.Level4:
			bestMoves = 11;
			break;
		case RCGameLevels.Level5:
			bestMoves = 11;
			break;
		case RCGameLevels.Level6:
			bestMoves = 17;
			break;
		case RCGameLevels.Level7:
			bestMoves = 13;
			break;
		case RCGameLevels.Level8:
			bestMoves = 13;
			break;
		case RCGameLevels.Level9:
			bestMoves = 7;
			break;
		}
		
		return bestMoves;
	}

	/// <summary>
	/// Each value is exactly five times BestMovesForLevel for the same level. For example, Level6
	/// gives 17 moves and 85 here, and Level3 gives 9 and 45.
	/// </summary>
	public static int BestTimeForLevel(RCGameLevels level)
	{
		int bestTime = 0;

		switch (level) {
		case RCGameLevels.Level1:
			bestTime = 35;
			break;
		case RCGameLevels.Level2:
			bestTime = 65;
			break;
		case RCGameLevels.Level3:
			bestTime = 45;
			break;
		case RCGameLevels.Level4:
			bestTime = 55;
			break;
		case RCGameLevels.Level5:
			bestTime = 55;
			break;
		case RCGameLevels.Level6:
			bestTime = 85;
			break;
		case RCGameLevels.Level7:
			bestTime = 65;
			break;
		case RCGameLevels.Level8:
			bestTime = 65;
			break;
		case RCGameLevels.Level9:
			bestTime = 35;
			break;
		}

		return bestTime;
	}

	/// <summary>
	/// Stars needed rise in groups of three: 1 for levels 1 to 3, 2 for levels 4 to 6 and 3 for
	/// levels 7 to 9.
	/// </summary>
	public static int StarsToUnlockLevel(RCGameLevels level)
	{
		int starsToUnlock = 1;
		switch(level) {
		case RCGameLevels.Level1:
		case RCGameLevels.Level2:
		case RCGameLevels.Level3:
			starsToUnlock = 1;
			break;
		case RCGameLevels.Level4:
		case RCGameLevels.Level5:
		case RCGameLevels.Level6:
			starsToUnlock = 2;
			break;
		case RCGameLevels.Level7:
		case RCGameLevels.Level8:
		case RCGameLevels.Level9:
			starsToUnlock = 3;
			break;
		}

		return starsToUnlock;
	}
}
