//アイテム選択画面の選定
using System;
using UnityEngine;

[Serializable]

public class itemshop : MonoBehaviour
{
	public int  shopnum ;
	public itemshop ()
	{
	}
	
	public virtual void  Start ()
	{
	}
	
	public virtual void  Update ()
	{
	}
	
	public virtual void  itemselect ()
	{
		// Each page holds three entries, so the entry index is shopnum + page × 3. Index 0, the
		// first entry on page 0, removes an item instead of selecting one.
		if (shopnum + sharevalue.itempage * 3 == 0) {
			//アイテムを外す
			{
				int  slot;
				slot = sharevalue.selectedslotnum;
				// Removing returns the slot's item to stock and sets the slot to 0. An empty slot
				// is left as it is.
				if (slot == 1) {
					//スロット１
					if ((basicstats.sitem1 [sharevalue.clickedicon] != 0)) {
						basicstats.istock [basicstats.sitem1 [sharevalue.clickedicon]] = basicstats.istock [basicstats.sitem1 [sharevalue.clickedicon]] + 1;
						basicstats.sitem1 [sharevalue.clickedicon] = 0;
					}
				} else if (slot == 2) {
					//スロット２
					if ((basicstats.sitem2 [sharevalue.clickedicon] != 0)) {
						basicstats.istock [basicstats.sitem2 [sharevalue.clickedicon]] = basicstats.istock [basicstats.sitem2 [sharevalue.clickedicon]] + 1;
						basicstats.sitem2 [sharevalue.clickedicon] = 0;
					}
				} else if (slot == 3) {
					//スロット３
					if ((basicstats.sitem3 [sharevalue.clickedicon] != 0)) {
						basicstats.istock [basicstats.sitem3 [sharevalue.clickedicon]] = basicstats.istock [basicstats.sitem3 [sharevalue.clickedicon]] + 1;
						basicstats.sitem3 [sharevalue.clickedicon] = 0;
					}
				} else if (slot == 4) {
					//スロット４
					if ((basicstats.sitem4 [sharevalue.clickedicon] != 0)) {
						basicstats.istock [basicstats.sitem4 [sharevalue.clickedicon]] = basicstats.istock [basicstats.sitem4 [sharevalue.clickedicon]] + 1;
						basicstats.sitem4 [sharevalue.clickedicon] = 0;
					}
				} else {
					//EQスロットを選んでない場合
					GameObject.Find("errmsg").guiText.text = "装備スロットが選択されていません";
					GameObject.Find("errmsg").SendMessage("changealpha");
				}
			}
			
		} else {
			//アイテム選択
			sharevalue.selecteditemnum = shopnum + sharevalue.itempage * 3;
		}
		// The parent panel redraws in every case, including after a slot error.
		transform.parent.gameObject.SendMessage("changeinfo");
	}
	
	public virtual void  Main ()
	{
	}
}
