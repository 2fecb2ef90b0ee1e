//製作可能アイテムの中でページを変更
using System;
using UnityEngine;

[Serializable]

public class itempagechange : MonoBehaviour
{
	public int  pagepoint ;
	public itempagechange ()
	{
	}
	
	public virtual void  Start ()
	{
	}
	
	public virtual void  Update ()
	{
	}
	
	public virtual void  pagechange ()
	{
		// Wraps the page into the range 0 to 3 for steps smaller than 4. For example, page 3 plus
		// 1 becomes 0, and page 0 minus 1 becomes 3.
		sharevalue.itempage += pagepoint;
		if (sharevalue.itempage < 0) {
			sharevalue.itempage += 4;
		}
		if (sharevalue.itempage > 3) {
			sharevalue.itempage -= 4;
		}
		transform.parent.gameObject.SendMessage("changeinfo");
	}
	
	public virtual void  Main ()
	{
	}
}
