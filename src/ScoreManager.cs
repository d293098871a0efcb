/*
 * Holds the move and second counts for the current level as static state; LevelInitializer zeroes
 * both when a level starts, and callers increment them one at a time.
 */
using UnityEngine;

public static class ScoreManager {
    private static int moves = 0;
    private static int seconds;

    public static int Moves {
        get {
            return moves;
        }
    }

    public static int Seconds {
        get {
            return seconds;
        }
    }

    public static void resetScore() {
        moves = 0;
        seconds = 0;
    }

    public static void IncreaseNoOfMoves() {
        moves ++;
    }

    public static void IncreaseNoOfSeconds() {
        seconds ++;
    }
}
