/*
 * Holds the one raft and moves characters on and off it, reporting each move to RulesManager.
 * Raft.Start must call AssignRaft before any tap reaches MoveCharacter. The raft keeps one other
 * child at index 0, so childCount 1 means no passengers and 2 means one. isBusyFirstPos tracks the
 * left seat.
 */
using UnityEngine;

public static class CharacterRaftManager {

	static Raft raft;
	static bool isBusyFirstPos;

	public static void AssignRaft(Raft playerRaft) {
		raft = playerRaft;
	}
	
	public static void MoveCharacter(Character character) {
		
		// Taps are ignored while the raft animation runs.
		if (raft.isMoving()) {
			return ;
		}

		// Only characters on the bank where the raft is docked respond. An unparented one boards,
		// and a passenger leaves.
		if (character.isInOriginalSide() && raft.isInOriginalPosition || !character.isInOriginalSide() && !raft.isInOriginalPosition) {
			if (character.transform.parent == null){
				LoadCharacter(character);
			} else {
				RemoveCharacter(character);
			}
		}
	}
	
	static void LoadCharacter(Character character) {
		// Uses the left seat when the raft is empty or that seat was freed. For example, if the
		// first rider leaves while another stays, childCount is 2 but the flag is false, so the
		// newcomer takes the left seat.
		if (raft.transform.childCount == 1 || !isBusyFirstPos) {
			character.transform.parent = raft.transform;
			character.transform.position  = new Vector2(raft.transform.position.x - 0.5f, raft.transform.position.y);
			RulesManager.loadCharacter(character.characterName, raft.isInOriginalPosition ? RCSideType.RCSource : RCSideType.RCDestination);
			
			character.IsFirstPos = true;
			isBusyFirstPos = true;
			if (PersistanceManager.instance.IsSoundOn()) {
				character.PlayLoadCharacterSound();
			}
		} else if (raft.transform.childCount == 2){
			character.transform.parent = raft.transform;
			character.transform.position  = new Vector2(raft.transform.position.x + 0.25f, raft.transform.position.y - 0.25f);
			RulesManager.loadCharacter(character.characterName, raft.isInOriginalPosition ? RCSideType.RCSource : RCSideType.RCDestination);
			if (PersistanceManager.instance.IsSoundOn()) {
				character.PlayLoadCharacterSound();
			}
		} else {
		}
	}

	static void RemoveCharacter (Character character) {

		if( character.IsFirstPos ) {
			character.IsFirstPos = false;
			isBusyFirstPos = false;
		}

		character.transform.parent = null;
		character.transform.position = character.OriginalPosition;
		// Reports the side opposite to the one LoadCharacter reports for the same raft position.
		RulesManager.loadCharacter( character.characterName, raft.isInOriginalPosition ? RCSideType.RCDestination : RCSideType.RCSource );


		if (PersistanceManager.instance.IsSoundOn()) {
			character.PlayUnLoadCharacterSound();
		}
	}

	static public void UnloadCharacters(){
		int count = raft.transform.childCount;
		if (raft.isInOriginalPosition) {
			// Works from the last child down to index 1, so unparenting never shifts the indices
			// still to visit. Each rider goes back to its own spot and flipFace then shows its
			// paired copy.
			while(count>1){
				Character child = (Character) raft.transform.GetChild(count-1).GetComponent("Character");


				child.transform.parent = null;
				child.transform.position = child.OriginalPosition;
				child.flipFace();
				child.IsFirstPos = false;

				count--;
			}
		} else {
			while(count>1){
				Character child = (Character) raft.transform.GetChild(count-1).GetComponent("Character");

				child.transform.parent = null;
				child.transform.position = child.OriginalPosition;
				child.flipFace();
				child.IsFirstPos = false;

				count--;
			}
		}
		// Every seat is free after unloading.
		isBusyFirstPos = false;
	}
}
