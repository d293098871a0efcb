/*
 * On start, fills as many of the three images with the star sprite as stars are saved for this
 * level; other counts change nothing.
 */
using UnityEngine;
using UnityEngine.UI;


public class LevelBtnStars : MonoBehaviour {

	public Image star1, star2, star3;
	public Sprite star;
	public RCGameLevels gameLevel;

	// Use this for initialization
	void Start () {
		int stars = PersistanceManager.instance.StarsForLevel (gameLevel);
		switch (stars) {
		case 1:
			star1.sprite = star;
			break;
		case 2:
			star1.sprite = star;
			star2.sprite = star;
			break;
		case 3:
			star1.sprite = star;
			star2.sprite = star;
			star3.sprite = star;
			break;
		}
    }
}
