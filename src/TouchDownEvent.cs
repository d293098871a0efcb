/*
 * Turns each touch that begins this frame into an OnMouseDown message on the first 3D collider hit
 * by the camera ray, so mouse-style handlers also respond to touch.
 */
using UnityEngine;

public class TouchDownEvent : MonoBehaviour {
    // Update is called once per frame
    void Update () 
	{
		RaycastHit hit = new RaycastHit();
		for(int i = 0;i<Input.touchCount;++i)
		{
			if (Input.GetTouch(i).phase.Equals(TouchPhase.Began))
			{
				Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
		        if(Physics.Raycast(ray, out hit))
				{
	                hit.transform.gameObject.SendMessage("OnMouseDown");
					Debug.Log("OnTouchDownCalled");
				}
			} 
		}
	} 
}
