using UnityEngine;

public class ErrorMessageUpSound : MonoBehaviour {

	public AudioClip notifCloseSound;

	/// <summary>
	/// Plays the up sound.
	/// </summary>
	public void PlayUpSound()
	{
		// Plays only when the sound setting is on; needs an AudioSource on the same object.
		if (PersistanceManager.instance.IsSoundOn ()) {
			GetComponent<AudioSource> ().PlayOneShot (notifCloseSound);
		}
	}
}
