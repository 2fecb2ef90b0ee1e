//くっつけ先の選択
using System;
using UnityEngine;

[Serializable]

public class item_slot : MonoBehaviour
{
	public int  slotnum ;
	public item_slot ()
	{
	}
	
	public virtual void  Start ()
	{
	}
	
	public virtual void  Update ()
	{
	}
	
	public virtual void  selectslot ()
	{
		// Stores the chosen slot for item_equip and itemshop to read, then makes the parent panel
		// redraw.
		sharevalue.selectedslotnum = slotnum;
		transform.parent.gameObject.SendMessage("changeinfo");
	}
	
	public virtual void  Main ()
	{
	}
}
