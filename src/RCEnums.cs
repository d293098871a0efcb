/// <summary>
/// The nine levels, valued 0 to 8: PersistanceManager indexes its arrays with them and
/// GameStateManager parses them from the scene's name.
/// </summary>
public enum RCGameLevels {
	Level1,
	Level2,
	Level3,
	Level4,
	Level5,
	Level6,
	Level7,
	Level8,
	Level9
}

/// <summary>
/// RCMenu comes first: it is the state before any level starts.
/// </summary>
public enum RCGameStates {
	RCMenu,
	RCPlay,
	RCPause,
	RCGameOver,
	RCSolution
}

/// <summary>
/// The bank a character leaves.
/// </summary>
public enum RCSideType {
	RCSource,
	RCDestination
}

public enum RCLevelStatus {
	RCLevelLocked,
	RCLevelOpen
}
