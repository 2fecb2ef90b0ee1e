/*
 * Runs the item button for the selected spirit, branching on its status string. Waiting and
 * healing spirits open the item menu unless basicstats.trial is set, and restrained ones open it
 * without that check. Deployed or captured spirits are returned to waiting by destroying their
 * field object and paying mana. Opening the menu resets the item selection fields in sharevalue
 * and hides this button's parent panel.
 */
using System;
using UnityEngine;

[Serializable]
public class button_it : MonoBehaviour {
    public virtual void Start() {
    }

    public virtual void Update() {
    }

    public virtual void itemtrans() {
        int cost;
        string state = basicstats.sstatus[sharevalue.clickedicon];
        if (state == "待機中") {
            if (basicstats.trial == true) {
                GameObject.Find("errmsg").guiText.text = "体験版では使用できません";
                GameObject.Find("errmsg").SendMessage("changealpha");
            } else {
                // menu_item is a sibling of this button's parent. Page 0, item 1 and slot 5 are
                // the starting selection, and the menu is told to redraw before this panel is
                // hidden.
                this.transform.parent.transform.parent.transform.FindChild("menu_item").active = true;
                sharevalue.itemmode = true;
                sharevalue.itempage = 0;
                sharevalue.selecteditemnum = 1;
                sharevalue.selectedslotnum = 5;
                this.transform.parent.transform.parent.transform.FindChild("menu_item").gameObject.SendMessage("changeinfo");
                this.transform.parent.active = false;
            }
        } else if (state == "出撃中") {
            // Recall cost doubles the sum of level times 100 and the icost of all four item slots;
            // for example, level 2 with items costing 50, 0, 0 and 30 gives (200 + 80) * 2 = 560.
            cost = (basicstats.slv[sharevalue.clickedicon] * 100 + basicstats.icost[basicstats.sitem1[sharevalue.clickedicon]] + basicstats.icost[basicstats.sitem2[sharevalue.clickedicon]] + basicstats.icost[basicstats.sitem3[sharevalue.clickedicon]] + basicstats.icost[basicstats.sitem4[sharevalue.clickedicon]]) * 2;
            // Mana equal to the cost is enough; the refusal message shows the required amount.
            if (cost > sharevalue.playermana) {
                GameObject.Find("errmsg").guiText.text = "マナが足りません (必要マナ:" + cost + ")";
                GameObject.Find("errmsg").SendMessage("changealpha");
            } else {
                // The field object is removed from sharevalue.deadgirl before it is destroyed, and
                // only its first match is removed.
                for (int i = 0; i < sharevalue.deadgirl.length; ++i) {
                    if (object.Equals(basicstats.sfield[sharevalue.clickedicon], sharevalue.deadgirl[i])) {
                        sharevalue.deadgirl.RemoveAt(i);
                        break;
                    }
                }
                GameObject.Destroy(basicstats.sfield[sharevalue.clickedicon]);
                sharevalue.playermana -= cost;
                basicstats.sstatus[sharevalue.clickedicon] = "待機中";
                (this.GetComponent(typeof(AudioSource)) as AudioSource).Play();
                this.transform.parent.gameObject.SendMessage("changeinfo");
            }
        } else if (state == "回復中") {
            if (basicstats.trial == true) {
                GameObject.Find("errmsg").guiText.text = "体験版では使用できません";
                GameObject.Find("errmsg").SendMessage("changealpha");
            } else {
                this.transform.parent.transform.parent.transform.FindChild("menu_item").active = true;
                sharevalue.itemmode = true;
                sharevalue.itempage = 0;
                sharevalue.selecteditemnum = 1;
                sharevalue.selectedslotnum = 5;
                this.transform.parent.transform.parent.transform.FindChild("menu_item").gameObject.SendMessage("changeinfo");
                this.transform.parent.active = false;
            }
        } else if (state == "囚われ") {
            // A captured spirit costs level times 400, so level 3 needs 1200; item costs are not
            // added and deadgirl is not searched.
            cost = basicstats.slv[sharevalue.clickedicon] * 200 * 2;
            if (cost > sharevalue.playermana) {
                GameObject.Find("errmsg").guiText.text = "マナが足りません (必要マナ:" + cost + ")";
                GameObject.Find("errmsg").SendMessage("changealpha");
            } else {
                GameObject.Destroy(basicstats.sfield[sharevalue.clickedicon]);
                sharevalue.playermana -= cost;
                basicstats.sstatus[sharevalue.clickedicon] = "待機中";
                this.transform.parent.gameObject.SendMessage("changeinfo");
            }
        } else if (state == "拘束中") {
            // Restrained spirits open the item menu with the same reset as the waiting branch, but
            // without the trial check.
            this.transform.parent.transform.parent.transform.FindChild("menu_item").active = true;
            sharevalue.itemmode = true;
            sharevalue.itempage = 0;
            sharevalue.selecteditemnum = 1;
            sharevalue.selectedslotnum = 5;
            this.transform.parent.transform.parent.transform.FindChild("menu_item").gameObject.SendMessage("changeinfo");
            this.transform.parent.active = false;
        }
    }
}
