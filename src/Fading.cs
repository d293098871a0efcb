using UnityEngine;

/// <summary>
/// Fades a full-screen black overlay, the CanvasGroup on this object, out before a level is
/// loaded and back in once it has loaded.
/// </summary>
public class Fading : MonoBehaviour {

	public float fadeTime = 0.8f;

	private float alpha = 0.0f;
	private int fadeDir = -1;

	void Update () {
		alpha = Mathf.Clamp01 (alpha + fadeDir * Time.deltaTime / fadeTime);
		GetComponent<CanvasGroup> ().alpha = alpha;
	}

	/// <summary>
	/// 1 fades the screen out to black, -1 fades it back in. Returns the fade's length in seconds.
	/// </summary>
	public float BeginFade (int direction) {
		fadeDir = direction;
		return fadeTime;
	}

	void OnLevelWasLoaded () {
		BeginFade (-1);
	}
}
