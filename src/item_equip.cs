//ユニットにアイテムをくっつける（装備）

using System;
using UnityEngine;

[Serializable]

public class item_equip : MonoBehaviour
{
	public item_equip ()
	{
	}
	
	public virtual void  Start ()
	{
	}
	
	public virtual void  Update ()
	{
	}
	
	public virtual void  equipitem ()
	{
		//在庫の存在確かめ
		if (basicstats.istock [sharevalue.selecteditemnum] > 0) {
			
			//くっつける場所に既に何かある場合は在庫に戻す
			{
				// The slot number comes from item_slot. Any value other than 1 to 4 shows an error
				// and equips nothing.
				int  slot;
				slot = sharevalue.selectedslotnum;
				if (slot == 1) {
					//スロット１
					if (basicstats.sitem1 [sharevalue.clickedicon] != 0) {
						// Item 0 means an empty slot, and any other item already in the slot goes
						// back to stock first. For example, swapping item 2 out for item 5 with
						// stocks of 0 and 1 leaves stocks of 1 and 0.
						basicstats.istock [basicstats.sitem1 [sharevalue.clickedicon]] = basicstats.istock [basicstats.sitem1 [sharevalue.clickedicon]] + 1;
					}
					basicstats.sitem1 [sharevalue.clickedicon] = sharevalue.selecteditemnum;
					// The new item's stock drops by one. The stock check above ensures there was
					// at least one.
					basicstats.istock [sharevalue.selecteditemnum] = basicstats.istock [sharevalue.selecteditemnum] - 1;
				} else if (slot == 2) {
					//スロット２
					if (basicstats.sitem2 [sharevalue.clickedicon] != 0) {
						basicstats.istock [basicstats.sitem2 [sharevalue.clickedicon]] = basicstats.istock [basicstats.sitem2 [sharevalue.clickedicon]] + 1;
					}
					basicstats.sitem2 [sharevalue.clickedicon] = sharevalue.selecteditemnum;
					basicstats.istock [sharevalue.selecteditemnum] = basicstats.istock [sharevalue.selecteditemnum] - 1;
				} else if (slot == 3) {
					//スロット３
					if (basicstats.sitem3 [sharevalue.clickedicon] != 0) {
						basicstats.istock [basicstats.sitem3 [sharevalue.clickedicon]] = basicstats.istock [basicstats.sitem3 [sharevalue.clickedicon]] + 1;
					}
					basicstats.sitem3 [sharevalue.clickedicon] = sharevalue.selecteditemnum;
					basicstats.istock [sharevalue.selecteditemnum] = basicstats.istock [sharevalue.selecteditemnum] - 1;
				} else if (slot == 4) {
					//スロット４
					if (basicstats.sitem4 [sharevalue.clickedicon] != 0) {
						basicstats.istock [basicstats.sitem4 [sharevalue.clickedicon]] = basicstats.istock [basicstats.sitem4 [sharevalue.clickedicon]] + 1;
					}
					basicstats.sitem4 [sharevalue.clickedicon] = sharevalue.selecteditemnum;
					basicstats.istock [sharevalue.selecteditemnum] = basicstats.istock [sharevalue.selecteditemnum] - 1;
				} else {
					//EQスロットを選んでない場合
					GameObject.Find("errmsg").guiText.text = "装備スロットが選択されていません";
					// changealpha is sent to errmsg after its text is set, here and in the
					// out-of-stock branch below.
					GameObject.Find("errmsg").SendMessage("changealpha");
				}
			}
			
			//装備反映の為に、ユニットのHPが最大HPを超えた場合は最大HPに合わせる
			if (basicstats.shp [sharevalue.clickedicon] > basicstats.smaxhp [sharevalue.clickedicon] + basicstats.ihp [basicstats.sitem1 [sharevalue.clickedicon]] + basicstats.ihp [basicstats.sitem2 [sharevalue.clickedicon]] + basicstats.ihp [basicstats.sitem3 [sharevalue.clickedicon]] + basicstats.ihp [basicstats.sitem4 [sharevalue.clickedicon]]) {
				// A new item can lower the maximum, so stored HP is clamped to base max HP plus
				// the four slot bonuses. The clamp also runs when no slot was chosen.
				basicstats.shp [sharevalue.clickedicon] = basicstats.smaxhp [sharevalue.clickedicon] + basicstats.ihp [basicstats.sitem1 [sharevalue.clickedicon]] + basicstats.ihp [basicstats.sitem2 [sharevalue.clickedicon]] + basicstats.ihp [basicstats.sitem3 [sharevalue.clickedicon]] + basicstats.ihp [basicstats.sitem4 [sharevalue.clickedicon]];
			}
			// The parent panel redraws to show the new slot contents and stock.
			transform.parent.gameObject.SendMessage("changeinfo");
		} else {
			// Reached when the selected item has no stock, in which case no slot or stock changes.
			GameObject.Find("errmsg").guiText.text = "在庫がありません";
			GameObject.Find("errmsg").SendMessage("changealpha");
		}
	}
	
	public virtual void  Main ()
	{
	}
}
