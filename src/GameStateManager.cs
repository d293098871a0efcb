/*
 * Holds the current play state and level as static fields shared by every scene; the Switch
 * methods set the state and initLevel sets the level.
 */
using UnityEngine;
using System;

public static class GameStateManager {
	private static RCGameStates gameState;
	private static RCGameLevels gameLevel;


	public static void SwitchToPause() {
		gameState = RCGameStates.RCPause;
	}


	public static void SwitchToPlay() {
		gameState = RCGameStates.RCPlay;
	}


	public static void SwitchToGameOver() {
		gameState = RCGameStates.RCGameOver;
	}


	public static void SwitchToSolution() {
		gameState = RCGameStates.RCSolution;
	}


	public static RCGameStates CurrentGameState() {
		return gameState;
	}

	public static void initLevel() {
		// Enum.Parse throws if the loaded scene name is not an RCGameLevels member name, so scene
		// names must match that enum exactly.
		gameLevel = (RCGameLevels)Enum.Parse(typeof(RCGameLevels), Application.loadedLevelName);
	}


	public static RCGameLevels CurrentLevel() {
		return gameLevel;
	}
}
