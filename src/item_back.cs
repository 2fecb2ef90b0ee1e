//霊基情報の画面を閉じるボタン
using System;
using UnityEngine;

[Serializable]

public class item_back : MonoBehaviour
{
	public item_back ()
	{
	}
	
	public virtual void  Start ()
	{
	}
	
	public virtual void  Update ()
	{
	}
	
	public virtual void  backbutton ()
	{
		// Reopens the menu_spirit panel under the grandparent, leaves item mode, and refreshes
		// that panel. After that it hides this button's own parent panel.
		transform.parent.transform.parent.transform.FindChild("menu_spirit").active = true;
		sharevalue.itemmode = false;
		transform.parent.transform.parent.transform.FindChild("menu_spirit").gameObject.SendMessage("changeinfo");
		transform.parent.active = false;
	}
	
	public virtual void  Main ()
	{
	}
}
