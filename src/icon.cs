//固有キャラアイコン
using System;
using UnityEngine;

[Serializable]

public class icon : MonoBehaviour
{
	public int  iconnum ;
	public icon ()
	{
	}
	
	public virtual void  Start ()
	{
	}
	
	public virtual void  Update ()
	{
	}
	
	//クリックすると、選択する（sharevalueで特定する）
	public virtual void  iconclick ()
	{
		// Selecting a unit clears the four pending stat increases so they do not carry over to the
		// new selection. Then the parent menu redraws.
		sharevalue.clickedicon = iconnum;
		sharevalue.hpup = 0;
		sharevalue.attackup = 0;
		sharevalue.asup = 0;
		sharevalue.moveup = 0;
		transform.parent.gameObject.SendMessage("changeinfo");
	}
	
	public virtual void  Main ()
	{
	}
}
