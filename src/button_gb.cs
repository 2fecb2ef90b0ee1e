/*
 * Deploys or recalls the spirit selected in sharevalue.clickedicon, and does nothing while
 * sharevalue.ggflag is true. A waiting spirit with nonzero shp is instantiated from Spirits at
 * playerspawn. It gets stats summed from its base arrays and its four item slots in basicstats, is
 * stored in basicstats.sfield and is sent toward enemy_manastone. A deployed spirit toggles
 * between returning to playerspawn and heading back out. A healing spirit switches the view to the
 * heal camera. The deploy and deployed paths send changeinfo to the parent so the menu redraws.
 */
using System;
using UnityEngine;

[Serializable]
public class button_gb : MonoBehaviour {
    /// <summary>
    /// Prefabs indexed by spirit number, the same index used by the basicstats arrays and
    /// sharevalue.clickedicon.
    /// </summary>
    public GameObject[] Spirits = new GameObject[16];

    public virtual void Start() {
    }

    public virtual void Update() {
    }

    public virtual void goback() {
        if (!sharevalue.ggflag) {
            // The status string picks the branch; any status other than waiting, deployed or
            // healing does nothing.
            string state = basicstats.sstatus[sharevalue.clickedicon];
            if (state == "待機中") {
                // A waiting spirit with zero shp cannot deploy and gets the unable-to-fight
                // message instead.
                if (basicstats.shp[sharevalue.clickedicon] != 0) {
                    // Pausing blocks only deployment; errmsg shows the paused text and fades it
                    // through changealpha.
                    if (sharevalue.pauseflag == true) {
                        GameObject.Find("errmsg").guiText.text = "ポーズ中";
                        GameObject.Find("errmsg").SendMessage("changealpha");
                    } else {
                        GameObject field = null;
                        field = Instantiate(Spirits[sharevalue.clickedicon]) as GameObject;
                        // After placement, hitpoint gets its stats. Attack, aspeed and move are
                        // each the base value plus the item table entry for sitem1 through sitem4;
                        // for example, base attack speed 10 with items adding 2, 0, 0 and 3 gives
                        // 15. Towerdamage comes only from items, and cost is level times 100, so
                        // level 3 costs 300. The hitarea child's spirit gets the same summed
                        // attack speed.
                        field.transform.position = sharevalue.playerspawn;//playerspawnにオブジェクトを出現させる
                        (field.GetComponent(typeof(hitpoint)) as hitpoint).am = basicstats.shp[sharevalue.clickedicon];
                        (field.GetComponent(typeof(hitpoint)) as hitpoint).attack = basicstats.sdamage_u[sharevalue.clickedicon] + basicstats.idamage_u[basicstats.sitem1[sharevalue.clickedicon]] + basicstats.idamage_u[basicstats.sitem2[sharevalue.clickedicon]] + basicstats.idamage_u[basicstats.sitem3[sharevalue.clickedicon]] + basicstats.idamage_u[basicstats.sitem4[sharevalue.clickedicon]];
                        (field.GetComponent(typeof(hitpoint)) as hitpoint).aspeed = basicstats.sattackspeed[sharevalue.clickedicon] + basicstats.ias[basicstats.sitem1[sharevalue.clickedicon]] + basicstats.ias[basicstats.sitem2[sharevalue.clickedicon]] + basicstats.ias[basicstats.sitem3[sharevalue.clickedicon]] + basicstats.ias[basicstats.sitem4[sharevalue.clickedicon]];
                        (field.GetComponent(typeof(hitpoint)) as hitpoint).move = basicstats.smovespeed[sharevalue.clickedicon] + basicstats.imove[basicstats.sitem1[sharevalue.clickedicon]] + basicstats.imove[basicstats.sitem2[sharevalue.clickedicon]] + basicstats.imove[basicstats.sitem3[sharevalue.clickedicon]] + basicstats.imove[basicstats.sitem4[sharevalue.clickedicon]];
                        (field.GetComponent(typeof(hitpoint)) as hitpoint).towerdamage = basicstats.idamage_t[basicstats.sitem1[sharevalue.clickedicon]] + basicstats.idamage_t[basicstats.sitem2[sharevalue.clickedicon]] + basicstats.idamage_t[basicstats.sitem3[sharevalue.clickedicon]] + basicstats.idamage_t[basicstats.sitem4[sharevalue.clickedicon]];
                        (field.GetComponent(typeof(hitpoint)) as hitpoint).unitname = basicstats.sname[sharevalue.clickedicon];
                        (field.GetComponent(typeof(hitpoint)) as hitpoint).cost = basicstats.slv[sharevalue.clickedicon] * 100;
                        (field.GetComponent(typeof(hitpoint)) as hitpoint).unitnum = sharevalue.clickedicon;
                        (field.transform.FindChild("hitarea").gameObject.GetComponent(typeof(spirit)) as spirit).attackspeed = basicstats.sattackspeed[sharevalue.clickedicon] + basicstats.ias[basicstats.sitem1[sharevalue.clickedicon]] + basicstats.ias[basicstats.sitem2[sharevalue.clickedicon]] + basicstats.ias[basicstats.sitem3[sharevalue.clickedicon]] + basicstats.ias[basicstats.sitem4[sharevalue.clickedicon]];

                        field.tag = "Player";//陣営をプレーヤーに
                        // Storing the live object lets the deployed branch here, button_it and
                        // button_vh reach it later.
                        basicstats.sfield[sharevalue.clickedicon] = field;
                        // setmygoal and setmyspeed are sent only after hitpoint is filled in, so
                        // the speed passed is already the summed move value.
                        field.SendMessage("setmygoal", GameObject.Find("enemy_manastone"));
                        field.SendMessage("setmyspeed", (field.GetComponent(typeof(hitpoint)) as hitpoint).move);

                        // The status change makes the next click take the deployed branch.
                        basicstats.sstatus[sharevalue.clickedicon] = "出撃中";
                        (this.GetComponent(typeof(AudioSource)) as AudioSource).Play();
                        this.transform.parent.gameObject.SendMessage("changeinfo");
                    }
                } else {
                    GameObject.Find("errmsg").guiText.text = "戦闘不能です";
                    GameObject.Find("errmsg").SendMessage("changealpha");
                }
            } else if (state == "出撃中") {
                // The first click on a deployed spirit whose am is above zero recalls it. Its
                // returnflag is set, its target is cleared, and its hitarea and sercharea children
                // are deactivated so it stops engaging while it runs back.
                if ((basicstats.sfield[sharevalue.clickedicon].GetComponent(typeof(hitpoint)) as hitpoint).returnflag == false && (basicstats.sfield[sharevalue.clickedicon].GetComponent(typeof(hitpoint)) as hitpoint).am > 0) {
                    (basicstats.sfield[sharevalue.clickedicon].GetComponent(typeof(hitpoint)) as hitpoint).returnflag = true;
                    (basicstats.sfield[sharevalue.clickedicon].transform.FindChild("hitarea").GetComponent(typeof(spirit)) as spirit).target = null;
                    basicstats.sfield[sharevalue.clickedicon].transform.FindChild("hitarea").active = false;
                    basicstats.sfield[sharevalue.clickedicon].transform.FindChild("sercharea").active = false;

                    (basicstats.sfield[sharevalue.clickedicon].GetComponent(typeof(Animator)) as Animator).Play("run");
                    (basicstats.sfield[sharevalue.clickedicon].GetComponent(typeof(Animator)) as Animator).SetBool("idle", false);
                    // moveok is sent after the run animation is forced, and then the goal is
                    // switched to the playerspawn object.
                    basicstats.sfield[sharevalue.clickedicon].SendMessage("moveok");

                    basicstats.sfield[sharevalue.clickedicon].SendMessage("setmygoal", GameObject.Find("playerspawn"));
                } else if ((basicstats.sfield[sharevalue.clickedicon].GetComponent(typeof(hitpoint)) as hitpoint).returnflag == true && (basicstats.sfield[sharevalue.clickedicon].GetComponent(typeof(hitpoint)) as hitpoint).am > 0) {
                    // A click while returning with am above zero reverses the recall: the goal
                    // goes back to enemy_manastone, movement resumes and both children are
                    // re-enabled. When am is zero or below, neither branch runs, but changeinfo is
                    // still sent.
                    basicstats.sfield[sharevalue.clickedicon].SendMessage("setmygoal", GameObject.Find("enemy_manastone"));
                    basicstats.sfield[sharevalue.clickedicon].SendMessage("moveok");
                    (basicstats.sfield[sharevalue.clickedicon].GetComponent(typeof(hitpoint)) as hitpoint).returnflag = false;
                    basicstats.sfield[sharevalue.clickedicon].transform.FindChild("hitarea").active = true;
                    basicstats.sfield[sharevalue.clickedicon].transform.FindChild("sercharea").active = true;
                }
                this.transform.parent.gameObject.SendMessage("changeinfo");
            } else if (state == "回復中") {
                // For a healing spirit, the heal camera is enabled, the main camera and mainUI are
                // hidden and the minimap is shown. nowcamera records the heal camera as the active
                // view.
                GameObject.Find("heal").transform.FindChild("healcenter").transform.FindChild("healcamera").gameObject.active = true;
                GameObject.Find("mainitems").transform.FindChild("Main Camera").gameObject.active = false;
                GameObject.Find("mainitems").transform.FindChild("mainUI").gameObject.active = false;
                GameObject.Find("mainitems").transform.FindChild("minimap").gameObject.active = true;
                sharevalue.nowcamera = GameObject.Find("heal").transform.FindChild("healcenter").transform.FindChild("healcamera").gameObject;
            }
        }
    }
}
