using UnityEngine;

public class bgMusicScript : MonoBehaviour {
	
	// Use this for initialization
	void Start () {

		ToggleMusic ();
	}

	// Plays or stops the music according to the sound setting.
	public void ToggleMusic()
	{
		if (PersistanceManager.instance.IsSoundOn ()) {
			GetComponent<AudioSource> ().Play ();
		} else {
			GetComponent<AudioSource> ().Stop ();
		}
	}
		
}
