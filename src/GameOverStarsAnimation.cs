using UnityEngine;

public class GameOverStarsAnimation : MonoBehaviour {

	public GameObject star1, star2, star3, help2, help3;

	int starsCount;

	/// <summary>
	/// Enables the stars to appear on game over
	/// </summary>
	public void GameOverEnableStarsAnimation()
	{
		star1.SetActive(true);
		starsCount = 1;
		if (ScoreManager.Moves <= LevelConstants.BestMovesForLevel (GameStateManager.CurrentLevel ())) {
			Invoke ("Star2Animation", 0.5f);
			++starsCount;
		} else {
			Invoke ("Help2Animation", 0.5f);
		}
		if (ScoreManager.Seconds <= LevelConstants.BestTimeForLevel (GameStateManager.CurrentLevel ())) {
			Invoke ("Star3Animation", 1.0f);
			++starsCount;
		} else {
			Invoke ("Help3Animation", 1.0f);
		}
		// Saved immediately, before the delayed stars appear.
		PersistanceManager.instance.SetStarsForLevel (GameStateManager.CurrentLevel(), starsCount);
	}

	/// <summary>
	/// When the gameover bubble is shown and the 2st star is achived, this will show it
	/// </summary>
	void Star2Animation()
	{
		star2.SetActive (true);
	}

	/// <summary>
	/// When the gameover bubble is shown and the 3rd star is achived, this will show it
	/// </summary>
	void Star3Animation()
	{
		star3.SetActive (true);
	}

	void Help2Animation()
	{
		help2.SetActive (true);
	}

	void Help3Animation()
	{
		help3.SetActive (true);
	}

	/// <summary>
	/// Disables the stars when we restart the scene
	/// </summary>
	public void GameOverDisableStarsAnimation()
	{
		star1.SetActive(false);
		star2.SetActive(false);
		star3.SetActive(false);
		help2.SetActive (false);
		help3.SetActive (false);
	}
}
