/*
 * Drives level selection. Each LoadLevelN handler asks PersistanceManager whether the level is
 * open, and plays an open or locked sound when sound is on. It then either fades out and loads the
 * scene or shows a lock message. Level1 loads without a status check. Locked levels 2 and 3 show
 * the first star message, 4 to 6 the second and 7 to 9 the third. Scene names passed to the loader
 * must match RCGameLevels member names, since GameStateManager parses the loaded scene name into
 * that enum.
 */
using UnityEngine;
using System.Collections;

public class LoadLevelScript : MonoBehaviour {

	public Animator lockStar1Msg;
	public Animator lockStar2Msg;
	public Animator lockStar3Msg;
	public AudioClip levelOpen;
	public AudioClip levelLocked;

	/// <summary>
	/// Fading component on the persistent PersistanceManager object, found once in Start, so Start
	/// must run before any handler starts LoadLevel.
	/// </summary>
	private Fading fadingScript;

	void Start() {
	    fadingScript = GameObject.Find("PersistanceManager").GetComponent<Fading>();
        AdManagerScript.instance.StartAdMobInterstitialAd();
	}

	public void LoadLevel1() {
		if (PersistanceManager.instance.IsSoundOn()) {
			GetComponent<AudioSource>().PlayOneShot(levelOpen, 0.5f);
		}

		StartCoroutine(LoadLevel("Level1"));
	}

	public void LoadLevel2() {
		if (PersistanceManager.instance.StatusForLevel(RCGameLevels.Level2) == RCLevelStatus.RCLevelOpen) {
			if (PersistanceManager.instance.IsSoundOn()) {
			    GetComponent<AudioSource>().PlayOneShot(levelOpen, 0.5f);
			}

			StartCoroutine(LoadLevel("Level2"));
		} else {
		    if (PersistanceManager.instance.IsSoundOn()) {
				GetComponent<AudioSource>().PlayOneShot(levelLocked, 0.5f);
		    }

			// Enabling the Animator plays the lock message; nothing in this class disables it
			// again.
			lockStar1Msg.enabled = true;
		}
	}

	public void LoadLevel3() {
		if (PersistanceManager.instance.StatusForLevel(RCGameLevels.Level3) == RCLevelStatus.RCLevelOpen) {
			if (PersistanceManager.instance.IsSoundOn()) {
				GetComponent<AudioSource>().PlayOneShot(levelOpen, 0.5f);
			}

			StartCoroutine(LoadLevel("Level3"));
		} else {
			if (PersistanceManager.instance.IsSoundOn()) {
				GetComponent<AudioSource>().PlayOneShot(levelLocked, 0.5f);
			}
			
			lockStar1Msg.enabled = true;
		}
	}

	public void LoadLevel4() {
		if (PersistanceManager.instance.StatusForLevel(RCGameLevels.Level4) == RCLevelStatus.RCLevelOpen) {
			if (PersistanceManager.instance.IsSoundOn()) {
				GetComponent<AudioSource>().PlayOneShot(levelOpen, 0.5f);
			}

			StartCoroutine(LoadLevel("Level4"));
		} else {
			if (PersistanceManager.instance.IsSoundOn()) {
				GetComponent<AudioSource>().PlayOneShot(levelLocked, 0.5f);
			}
			

			lockStar2Msg.enabled = true;
		}
	}

	public void LoadLevel5() {
		if (PersistanceManager.instance.StatusForLevel(RCGameLevels.Level5) == RCLevelStatus.RCLevelOpen) {
			if (PersistanceManager.instance.IsSoundOn()) {
				GetComponent<AudioSource>().PlayOneShot(levelOpen, 0.5f);
			}

			StartCoroutine(LoadLevel("Level5"));
		} else {
			if (PersistanceManager.instance.IsSoundOn()) {
				GetComponent<AudioSource>().PlayOneShot(levelLocked, 0.5f);
			}
			

			lockStar2Msg.enabled = true;
		}
	}

	public void LoadLevel6() {
		if (PersistanceManager.instance.StatusForLevel(RCGameLevels.Level6) == RCLevelStatus.RCLevelOpen) {
			if (PersistanceManager.instance.IsSoundOn()) {
				GetComponent<AudioSource>().PlayOneShot(levelOpen, 0.5f);
			}

			StartCoroutine(LoadLevel("Level6"));
		} else {
			if (PersistanceManager.instance.IsSoundOn()) {
				GetComponent<AudioSource>().PlayOneShot(levelLocked, 0.5f);
			}
			
			lockStar2Msg.enabled = true;
		}
	}

	public void LoadLevel7() {
		if (PersistanceManager.instance.StatusForLevel(RCGameLevels.Level7) == RCLevelStatus.RCLevelOpen) {
			if (PersistanceManager.instance.IsSoundOn()) {
				GetComponent<AudioSource>().PlayOneShot(levelOpen, 0.5f);
			}

			StartCoroutine(LoadLevel("Level7"));
		} else {
			if (PersistanceManager.instance.IsSoundOn()) {
				GetComponent<AudioSource>().PlayOneShot(levelLocked, 0.5f);
			}
			
			lockStar3Msg.enabled = true;
		}
	}

	public void LoadLevel8() {
		if (PersistanceManager.instance.StatusForLevel(RCGameLevels.Level8) == RCLevelStatus.RCLevelOpen) {
			if (PersistanceManager.instance.IsSoundOn()) {
				GetComponent<AudioSource>().PlayOneShot(levelOpen, 0.5f);
			}

			StartCoroutine(LoadLevel("Level8"));
		} else {
			if (PersistanceManager.instance.IsSoundOn()) {
				GetComponent<AudioSource>().PlayOneShot(levelLocked, 0.5f);
			}
			
			lockStar3Msg.enabled = true;
		}
	}

	public void LoadLevel9() {
		if (PersistanceManager.instance.StatusForLevel(RCGameLevels.Level9) == RCLevelStatus.RCLevelOpen) {
			if (PersistanceManager.instance.IsSoundOn()) {
				GetComponent<AudioSource>().PlayOneShot(levelOpen, 0.5f);
			}

			StartCoroutine(LoadLevel("Level9"));
		}
		else {
			if (PersistanceManager.instance.IsSoundOn()) {
				GetComponent<AudioSource>().PlayOneShot(levelLocked, 0.5f);
			}
			
			lockStar3Msg.enabled = true;
		}
	}

	/// <summary>
	/// BeginFade(1) returns the fade duration in seconds, and waiting that long lets the fade
	/// finish before the scene changes.
	/// </summary>
	IEnumerator LoadLevel(string levelName) {
		float fadeTime = fadingScript.BeginFade(1);

		yield return new WaitForSeconds(fadeTime);

		// The scene is chosen by name, so a misspelt level name only shows up at run time.
		Application.LoadLevel(levelName);
	}
}
