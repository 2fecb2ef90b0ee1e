//アイテム作成中
using System;
using UnityEngine;

[Serializable]

public class itemmake : MonoBehaviour
{
	public itemmake ()
	{
	}
	
	public virtual void  Start ()
	{
	}
	
	public virtual void  Update ()
	{
	}
	
	public virtual void  makeitem ()
	{
		//マナが足りていれば制作
		if (basicstats.icost [sharevalue.selecteditemnum] <= sharevalue.playermana) {
			// The mana cost is deducted and one item is added to stock. A cost equal to the
			// current mana is allowed and leaves zero mana.
			sharevalue.playermana -= basicstats.icost [sharevalue.selecteditemnum];
			basicstats.istock [sharevalue.selecteditemnum] = basicstats.istock [sharevalue.selecteditemnum] + 1;
			transform.parent.gameObject.SendMessage("changeinfo");
		} else {
			// Mana and stock stay unchanged when there is not enough mana.
			GameObject.Find("errmsg").guiText.text = "マナが足りません";
			GameObject.Find("errmsg").SendMessage("changealpha");
		}
	}
	
	public virtual void  Main ()
	{
	}
}
