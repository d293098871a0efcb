using UnityEngine;

public class LevelInitializer: MonoBehaviour {

    /// <summary>
    /// initLevel must run before loadLevelRules, because the rules are picked from CurrentLevel().
    /// The score is zeroed before play starts.
    /// </summary>
    private void Start() {
        // Reset the score
        ScoreManager.resetScore();

        // Init level
        GameStateManager.initLevel();

        // Init game state
        GameStateManager.SwitchToPlay();

        // Initialize rules for this level
        RulesManager.loadLevelRules(GameStateManager.CurrentLevel());

		// Create ads
        AdManagerScript.instance.CreateBanner();
    }
}
