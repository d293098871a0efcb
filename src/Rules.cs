/*
 * Base for level rules whose defaults report zero boat seats, a null check result and no win.
 */
using UnityEngine;

public abstract class Rules{

	protected Rules(){}
	public virtual int MaxBoatSize()
	{
		return 0;
	}
	public virtual void loadCharacter(string characterName, RCSideType sideType) {}
	public virtual string checkRules() {return null;}
	public virtual bool checkWin() {return false;}
	public virtual void reset(){}
}
