/*
 * Sets the assigned animator's "idle" flag to true when invoked.
 */
using UnityEngine;

public class DisableErrorMessageAnim : MonoBehaviour {

	public Animator errorMsg;

	public void DisableErrorMessageAnimation()
	{
		errorMsg.SetBool ("idle", true);
	}
}
