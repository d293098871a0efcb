/*
 * Represents one tappable character in the raft puzzle. Outside the menu, game-over and solution
 * states, a tap or click on its own 2D collider is passed to CharacterRaftManager.MoveCharacter,
 * which decides whether it boards or leaves. Each character is a pair of GameObjects linked
 * through otherFace, and flipFace swaps which one is active. Awake captures OriginalPosition as
 * the spot it returns to when it leaves the raft.
 */
using UnityEngine;

public class Character : MonoBehaviour {

	public GameObject otherFace;
	public string characterName;

	public bool isFrontFace;

	public AudioClip loadCharacterSound;
	public AudioClip unloadCharacterSound;

	private bool isFirstPos;
	private Vector3 originalPosition; 
	
	public bool IsFirstPos 
	{
		get{ return isFirstPos;}
		set{isFirstPos = value;}
	} 

	public Vector3 OriginalPosition
	{
		get{ return originalPosition;}
		set{originalPosition = value;}
	} 

	/// <summary>
	/// Returns true for the copy with isFrontFace unset, and MoveCharacter compares this with the
	/// raft's side.
	/// </summary>
	public bool isInOriginalSide()
	{
		return !isFrontFace;
	}

	void Awake () {
		originalPosition = gameObject.transform.position;
		isFirstPos = false;
	}

	public void flipFace()
	{
		DisableCharacter(gameObject);
		EnableCharacter (otherFace.gameObject);
	}

	void DisableCharacter (GameObject character)
	{
		character.gameObject.SetActive (false);
	}
	
	void EnableCharacter (GameObject character)
	{
		character.gameObject.SetActive (true);
	}

	public void PlayLoadCharacterSound ()
	{
		GetComponent<AudioSource>().PlayOneShot(loadCharacterSound);
	}

	public void PlayUnLoadCharacterSound ()
	{
		GetComponent<AudioSource>().PlayOneShot(unloadCharacterSound);
	}

	void Update()
	{
		if( GameStateManager.CurrentGameState() == RCGameStates.RCMenu || GameStateManager.CurrentGameState() == RCGameStates.RCGameOver || GameStateManager.CurrentGameState() == RCGameStates.RCSolution){
			return ;
		}
		
		// A single touch takes priority, and mouse clicks are read only when there is not exactly
		// one touch.
		if (Input.touchCount == 1) {
			Vector3 screenPoint = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
			Vector2 touchPoint = new Vector2(screenPoint.x, screenPoint.y);
			// OverlapPoint returns one collider, so only the character whose own collider was hit
			// moves, and only in the frame the touch began.
			if(Input.GetTouch(0).phase == TouchPhase.Began && GetComponent<Collider2D>() == Physics2D.OverlapPoint(touchPoint)){
				CharacterRaftManager.MoveCharacter(this);
			}
		} else if (Input.GetMouseButtonDown(0)) {
			Vector3 screenPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			Vector2 touchPoint = new Vector2(screenPoint.x, screenPoint.y);
			if(GetComponent<Collider2D>() == Physics2D.OverlapPoint(touchPoint)){
				CharacterRaftManager.MoveCharacter(this);
			}
		}
	}
}
