/*
 * Turns off the assigned animator component so it stops updating its animation.
 */
using UnityEngine;

public class DisableLockMsg : MonoBehaviour {

	public Animator lockMsg;

	public void disableLockMsg()
	{
		lockMsg.enabled = false;
	}
}
