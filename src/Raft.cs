/*
 * Registers itself with CharacterRaftManager on Start and crosses between banks by setting its
 * Animator's Go and idle flags.
 */
using UnityEngine;

public class Raft : MonoBehaviour {

	public bool isInOriginalPosition;
	public AudioClip raftSound;
	
	private Animator raftAnimator;

	void Start () {
		CharacterRaftManager.AssignRaft(this);
		raftAnimator = (Animator)GetComponent(typeof(Animator));
		isInOriginalPosition = true;
	}

	public void Move() {
		if (isInOriginalPosition) {
			raftAnimator.SetBool("Go", true);
			raftAnimator.SetBool("idle",false);
		} else {
			raftAnimator.SetBool("Go", false);
			raftAnimator.SetBool("idle",false);
		}
		// The side flips as the crossing starts, while isMoving keeps blocking taps until
		// FinishMovement runs.
		isInOriginalPosition = !isInOriginalPosition;
		if (PersistanceManager.instance.IsSoundOn()) {
			GetComponent<AudioSource>().PlayOneShot(raftSound);
		}
	}

	/// <summary>
	/// Riders are unloaded first, and setting idle afterwards makes isMoving false again.
	/// </summary>
	void FinishMovement()
	{
		//Start Unload Characters
		CharacterRaftManager.UnloadCharacters();
		//Play idle Animation
		raftAnimator.SetBool("idle",true);
	}

	public bool isMoving() {
		return !raftAnimator.GetBool("idle");
	}
}
