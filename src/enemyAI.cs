/*
 * Runs the computer opponent. Once about every second it totals hit points on both sides and picks
 * a unit tier from sharevalue.enemyregen. It then takes at most one action, in priority order: an
 * owed basic summon, deploying a ready spirit, a defensive summon, a normal summon, or an item
 * purchase. Between those steps it heals one benched spirit at a time, which drains enemy mana.
 * The static myspiritnum list holds one int pair per spirit: an index into the basicstats arrays
 * and a state (0 ready, 1 on the field, 2 healing). Start resets that list, so it must run before
 * the first decision step.
 */
using UnityEngine;
using System;

[Serializable]
public class enemyAI : MonoBehaviour {

	/// <summary>
	/// Unit prefabs indexed by tier (rtn, hkitei, jkitei). Tiers up to 7 are used, and index 0 also
	/// serves the owed summons tied to sharevalue.deadgirl growth.
	/// </summary>
	public GameObject[] enemyunit = new GameObject[8];
	/// <summary>
	/// Indexed by the basicstats spirit index, not by position in myspiritnum.
	/// </summary>
	public GameObject[] enemyspirit = new GameObject[8];
    /// <summary>
    /// Recomputed on each decision step: enemy-tagged HP in layers 10 and 16; allcharhp also adds
    /// layer 11; allplayerhp is player-tagged HP in layers 10 and 16.
    /// </summary>
    public int allunithp;
    public int allcharhp;
    public int allplayerhp;
	/// <summary>
	/// Seconds since the last decision step.
	/// </summary>
	public float cooldown;
	public GameObject manastone;
	public GameObject mystone;
	public GameObject returnpoint;
	public Vector3 spawn;
    /// <summary>
    /// Owned but unequipped count per item id 0..11. Id 0 means an empty slot and is never put back
    /// into stock.
    /// </summary>
    public int[] itemstock = new int[12];
    /// <summary>
    /// Position in the purchase table. After 6 it wraps to 3.
    /// </summary>
    public int itemtable;
    /// <summary>
    /// Summon rotation counter, kept in 0..9.
    /// </summary>
    public int summonnum;
    /// <summary>
    /// basicstats index of the spirit being healed; 100 means none.
    /// </summary>
    public int healflag;
    public float healcd;
    /// <summary>
    /// Last seen length of sharevalue.deadgirl.
    /// </summary>
    public int mylength;
    /// <summary>
    /// Owed basic-unit summons not yet paid for.
    /// </summary>
    public int skcount;
    /// <summary>
    /// Number of wraps of the purchase table.
    /// </summary>
    public int itemloop;

    /// <summary>
    /// Static, so every instance shares this list. Entries are int[2] and are cast back on each
    /// read.
    /// </summary>
    [System.NonSerialized]
    public static UnityScript.Lang.Array myspiritnum = new UnityScript.Lang.Array();
    
    
	// Use this for initialization
	void  Start (){
	    manastone = GameObject.Find("p_base");
	    mystone = GameObject.Find("e_base");
	    returnpoint = GameObject.Find("enemyrespawn");
		// Every summoned unit and spirit is placed at this point.
		spawn = new Vector3(1.5f,1f,18.5f);
		cooldown = 0;
        healflag = 100;
        itemtable = 0;
        summonnum = 0;
        itemstock = new int[12];
        mylength = 0;
        itemloop = 0;

        // The static list survives between scenes and instances, so it is cleared here before the
        // single starting entry is added.
        myspiritnum.Clear();
        myspiritnum.Add(new int[]{basicstats.enemys1st,0});
        // Only the first spirit is registered; it starts in state 0.
        basicstats.sstatus[((int[])myspiritnum[0])[0]] = "敵対中";
	}
	
	// Update is called once per frame
	void  Update (){
        // The whole AI pauses while ggflag is set; the Enter debug dump at the end still runs.
        if (sharevalue.ggflag == false)
        {
            //バックの回復
            if (healflag != 100)
            {
                // Example: with slove at 0.5, healcd gains 1.5 per second, so one HP is restored
                // about every 0.67 s. Resetting to 0 discards the overshoot.
                healcd += Time.deltaTime * (1 + basicstats.slove[healflag]);
                if (healcd >= 1)
                {
                    basicstats.shp[healflag]++;
                    healcd = 0;
                }

                // Healing costs 1 mana per second, and this code sets no lower bound.
                sharevalue.enemymana -= Time.deltaTime;

                // slove rises by 0.1 per second of healing, so each later heal runs faster.
                basicstats.slove[healflag] += Time.deltaTime / 10;

                if (GameObject.Find("menu_spirit") != null)
                    GameObject.Find("menu_spirit").SendMessage("changeinfo");
            }





            // Because cooldown is reset to 0 rather than reduced by 1, steps come a little over
            // one second apart.
            if (cooldown < 1)
                cooldown += Time.deltaTime;
            else
            {

                //生き残っているユニットの数算出
                GameObject[] oy = GameObject.FindGameObjectsWithTag("enemy");
                allunithp = 0;
                allcharhp = 0;
                allplayerhp = 0;

                foreach (GameObject o in oy)
                {
                    // Each counted object needs a hitpoint component; am is read as its current
                    // HP.
                    if (o.layer == 10 || o.layer == 16)
                    {
                        allunithp = allunithp + o.GetComponent<hitpoint>().am;
                        allcharhp = allcharhp + o.GetComponent<hitpoint>().am;
                    }
                    else if (o.layer == 11)
                        allcharhp = allcharhp + o.GetComponent<hitpoint>().am;
                }
                //プレイヤー側のユニットのＨＰ算出
                GameObject[] ox = GameObject.FindGameObjectsWithTag("Player");

                foreach (GameObject o in ox)
                {
                    if (o.layer == 10 || o.layer == 16)
                        allplayerhp = allplayerhp + o.GetComponent<hitpoint>().am;
                }
                //ご飯展開
                int hkitei = 0;
                int jkitei;
                // Example: enemyregen 60 gives hkitei 4 and then jkitei 2. Every summon raises
                // enemyregen, so tiers climb over the match.
                if (sharevalue.enemyregen >= 210)
                    hkitei = 7;
                else if (sharevalue.enemyregen >= 125)
                    hkitei = 6;
                else if (sharevalue.enemyregen >= 50)
                    hkitei = 4;
                else if (sharevalue.enemyregen >= 35)
                    hkitei = 3;
                else if (sharevalue.enemyregen >= 12)
                    hkitei = 1;
                else if (sharevalue.enemyregen < 12)
                    hkitei = 0;
                else
                    Debug.Log("error");
                // jkitei is the weaker tier used on every third summon.
                if (hkitei >= 6)
                    jkitei = 5;
                else if (hkitei >= 3)
                    jkitei = 2;
                else
                    jkitei = hkitei;

                // Trial mode pins both tiers to 0.
                if (basicstats.trial == true)
                {
                    hkitei = 0;
                    jkitei = 0;
                }

                //状態回復
                GameObject bbs = null;
                int rtn;
                GameObject aks;
                int i;
                int m;

                // 100 means no spirit has been picked for deployment in this step.
                i = 100;

                for (m = 0; m < myspiritnum.length; m++)
                {
                    //スピリット覚醒（通常版）
                    if (((int[])myspiritnum[m])[1] != 1)
                    {
                        // Pending upgrades cycle HP, damage and attack speed. Example: supgrade 4
                        // gives +30 HP, +3 damage, +1 speed, +30 HP.
                        for (int n = 0; n < basicstats.supgrade[((int[])myspiritnum[m])[0]]; n++)
                        {
                            switch (n % 3)
                            {
                                case 0:
                                    basicstats.smaxhp[((int[])myspiritnum[m])[0]] = basicstats.smaxhp[((int[])myspiritnum[m])[0]] + 30;
                                    break;
                                case 1:
                                    basicstats.sdamage_u[((int[])myspiritnum[m])[0]] = basicstats.sdamage_u[((int[])myspiritnum[m])[0]] + 3;
                                    break;
                                case 2:
                                    basicstats.sattackspeed[((int[])myspiritnum[m])[0]] = basicstats.sattackspeed[((int[])myspiritnum[m])[0]] + 1;
                                    break;
                                default:
                                    Debug.Log("error");
                                    break;
                            }
                            Debug.Log("強化");
                        }

                        // Zeroed so the same upgrades are not applied again on the next step.
                        basicstats.supgrade[((int[])myspiritnum[m])[0]] = 0;



                        // For each item id, each of the four slots compares one stat: HP for slot
                        // 1, damage for slot 2, attack speed for slot 3, move for slot 4. A better
                        // stocked item replaces the equipped one, which returns to stock unless it
                        // is id 0. One id can fill several slots while its stock lasts.
                        for (int n = 0; n < 12; n++)
                        {
                            if (itemstock[n] > 0 && basicstats.ihp[n] > basicstats.ihp[basicstats.sitem1[((int[])myspiritnum[m])[0]]])
                            {
                                if (basicstats.sitem1[((int[])myspiritnum[m])[0]] != 0)
                                    itemstock[basicstats.sitem1[((int[])myspiritnum[m])[0]]] = itemstock[basicstats.sitem1[((int[])myspiritnum[m])[0]]] + 1;
                                itemstock[n] = itemstock[n] - 1;
                                basicstats.sitem1[((int[])myspiritnum[m])[0]] = n;
                                Debug.Log("装備");
                            }

                            if (itemstock[n] > 0 && basicstats.idamage_u[n] > basicstats.idamage_u[basicstats.sitem2[((int[])myspiritnum[m])[0]]])
                            {
                                if (basicstats.sitem2[((int[])myspiritnum[m])[0]] != 0)
                                    itemstock[basicstats.sitem2[((int[])myspiritnum[m])[0]]] = itemstock[basicstats.sitem2[((int[])myspiritnum[m])[0]]] + 1;
                                itemstock[n] = itemstock[n] - 1;
                                basicstats.sitem2[((int[])myspiritnum[m])[0]] = n;
                                Debug.Log("装備");
                            }

                            if (itemstock[n] > 0 && basicstats.ias[n] > basicstats.ias[basicstats.sitem3[((int[])myspiritnum[m])[0]]])
                            {
                                if (basicstats.sitem3[((int[])myspiritnum[m])[0]] != 0)
                                    itemstock[basicstats.sitem3[((int[])myspiritnum[m])[0]]] = itemstock[basicstats.sitem3[((int[])myspiritnum[m])[0]]] + 1;
                                itemstock[n] = itemstock[n] - 1;
                                basicstats.sitem3[((int[])myspiritnum[m])[0]] = n;
                                Debug.Log("装備");
                            }

                            if (itemstock[n] > 0 && basicstats.imove[n] > basicstats.imove[basicstats.sitem4[((int[])myspiritnum[m])[0]]])
                            {
                                if (basicstats.sitem4[((int[])myspiritnum[m])[0]] != 0)
                                    itemstock[basicstats.sitem4[((int[])myspiritnum[m])[0]]] = itemstock[basicstats.sitem4[((int[])myspiritnum[m])[0]]] + 1;
                                itemstock[n] = itemstock[n] - 1;
                                basicstats.sitem4[((int[])myspiritnum[m])[0]] = n;
                                Debug.Log("装備");
                            }


                        }
                    }

                    //撤退のチェック
                    float itmkitei;

                    // Effective max HP is base max HP plus the ihp of all four equipped items,
                    // including slots that were chosen for other stats. Example: 150 + 20 + 0 + 10
                    // + 0 = 180.
                    itmkitei = basicstats.smaxhp[((int[])myspiritnum[m])[0]] + (basicstats.ihp[basicstats.sitem1[((int[])myspiritnum[m])[0]]]) + (basicstats.ihp[basicstats.sitem2[((int[])myspiritnum[m])[0]]]) + (basicstats.ihp[basicstats.sitem3[((int[])myspiritnum[m])[0]]]) + (basicstats.ihp[basicstats.sitem4[((int[])myspiritnum[m])[0]]]);

                    // Only a ready spirit below full HP starts healing, and only when no one else
                    // is healing, so at most one heals at a time.
                    if (basicstats.shp[((int[])myspiritnum[m])[0]] < itmkitei && healflag == 100 && ((int[])myspiritnum[m])[1] == 0)
                    {


                        Debug.Log("回復する" + sharevalue.enemymana);
                        healflag = ((int[])myspiritnum[m])[0];
                        healcd = 0;
                        ((int[])myspiritnum[m])[1] = 2;


                    }
                    else if (basicstats.shp[((int[])myspiritnum[m])[0]] >= itmkitei && ((int[])myspiritnum[m])[1] == 2)
                    {

                        // Healing ends at full HP, and the spirit becomes ready again.
                        Debug.Log("回復終了" + sharevalue.enemymana);
                        healflag = 100;
                        ((int[])myspiritnum[m])[1] = 0;
                    }



                    else if (basicstats.sfield[((int[])myspiritnum[m])[0]] != null && (allunithp <= 0 || (float)basicstats.shp[((int[])myspiritnum[m])[0]] / itmkitei < 0.35f) && ((int[])myspiritnum[m])[1] == 1 && basicstats.sfield[((int[])myspiritnum[m])[0]].GetComponent<hitpoint>().returnflag == false && basicstats.sfield[((int[])myspiritnum[m])[0]].GetComponent<hitpoint>().am > 0)
                    {
                        // A fielded, living spirit that is not already returning retreats when no
                        // enemy units in layers 10 or 16 remain, or when its stored HP is under
                        // 35% of max. Example: 60 / 200 = 0.3.
                        Debug.Log("撤退" + sharevalue.enemymana);
                        // returnflag blocks this branch from firing again. Switching off the
                        // hitarea and sercharea children takes the spirit out of play while it
                        // walks back.
                        basicstats.sfield[((int[])myspiritnum[m])[0]].GetComponent<hitpoint>().returnflag = true;
                        basicstats.sfield[((int[])myspiritnum[m])[0]].transform.FindChild("hitarea").active = false;
                        basicstats.sfield[((int[])myspiritnum[m])[0]].transform.FindChild("sercharea").active = false;
                        basicstats.sfield[((int[])myspiritnum[m])[0]].GetComponent<Animator>().Play("run");
                        basicstats.sfield[((int[])myspiritnum[m])[0]].GetComponent<Animator>().SetBool("idle", true);
                        basicstats.sfield[((int[])myspiritnum[m])[0]].SendMessage("moveok");
                        basicstats.sfield[((int[])myspiritnum[m])[0]].SendMessage("setmygoal", returnpoint);
                    }





                    // Clamped to effective max HP; the float is truncated to int.
                    if (basicstats.shp[((int[])myspiritnum[m])[0]] > itmkitei)
                        basicstats.shp[((int[])myspiritnum[m])[0]] = (int)itmkitei;

                    //状態回復終了

                    //出撃
                    if (allunithp > 0 && ((int[])myspiritnum[m])[1] == 0 && i == 100 && basicstats.shp[((int[])myspiritnum[m])[0]] >= itmkitei)
                    {
                        // Picks the first ready spirit at full HP, but only while enemy units are
                        // alive. Its state is set now, before it is spawned.
                        i = ((int[])myspiritnum[m])[0];
                        ((int[])myspiritnum[m])[1] = 1;
                    }


                }

                // Each new deadgirl entry owes three summons. Example: growth from 1 to 3 adds 6.
                // On shrinking, mylength simply follows.
                if (mylength < sharevalue.deadgirl.length)
                {
                    skcount += (sharevalue.deadgirl.length - mylength) * 3;
                    mylength = sharevalue.deadgirl.length;
                }
                else
                    mylength = sharevalue.deadgirl.length;

                // Owed summons outrank every other action. Mana must strictly exceed the cost.
                if (skcount > 0 && sharevalue.enemymana > basicstats.ucost[0])
                {
                    Debug.Log("回収" + sharevalue.enemymana);

                    // Cost / 100 is added to enemyregen, which feeds the tier thresholds above.
                    sharevalue.enemyregen += (float)basicstats.ucost[0] / 100;
                    sharevalue.enemymana = sharevalue.enemymana - basicstats.ucost[0];

                    bbs = (GameObject)Instantiate(enemyunit[0]);
                    bbs.transform.position = spawn;
                    bbs.SendMessage("setmygoal", manastone);
                    skcount--;
                    // A hero picked in this step is not sent, so it waits for the next one.
                    for (m = 0; m < myspiritnum.length; m++) if (((int[])myspiritnum[m])[0] == i) ((int[])myspiritnum[m])[1] = 0;
                }
                //スピリット出撃
                else if (i != 100)
                {
                    Debug.Log("出撃" + sharevalue.enemymana);

                    // Deploying a spirit costs no mana. Its field stats are its basicstats values
                    // plus the four equipped items.
                    aks = (GameObject)Instantiate(enemyspirit[i]);


                    aks.transform.position = spawn;
                    // The spirit enters with its stored HP.
                    aks.GetComponent<hitpoint>().am = (int)basicstats.shp[i];
                    aks.GetComponent<hitpoint>().attack = (int)basicstats.sdamage_u[i] + basicstats.idamage_u[basicstats.sitem1[i]] + basicstats.idamage_u[basicstats.sitem2[i]] + basicstats.idamage_u[basicstats.sitem3[i]] + basicstats.idamage_u[basicstats.sitem4[i]];
                    aks.GetComponent<hitpoint>().aspeed = (int)basicstats.sattackspeed[i] + basicstats.ias[basicstats.sitem1[i]] + basicstats.ias[basicstats.sitem2[i]] + basicstats.ias[basicstats.sitem3[i]] + basicstats.ias[basicstats.sitem4[i]];
                    aks.GetComponent<hitpoint>().move = (int)basicstats.smovespeed[i] + basicstats.imove[basicstats.sitem1[i]] + basicstats.imove[basicstats.sitem2[i]] + basicstats.imove[basicstats.sitem3[i]] + basicstats.imove[basicstats.sitem4[i]];
                    aks.GetComponent<hitpoint>().towerdamage = basicstats.idamage_t[basicstats.sitem1[i]] + basicstats.idamage_t[basicstats.sitem2[i]] + basicstats.idamage_t[basicstats.sitem3[i]] + basicstats.idamage_t[basicstats.sitem4[i]];
                    aks.GetComponent<hitpoint>().unitname = basicstats.sname[i];
                    // getexp later divides this value by the collecting spirit's level.
                    aks.GetComponent<hitpoint>().cost = basicstats.slv[i] * 100;
                    aks.GetComponent<hitpoint>().unitnum = i;
                    aks.transform.FindChild("hitarea").gameObject.GetComponent<spirit>().attackspeed = (int)basicstats.sattackspeed[i] + basicstats.ias[basicstats.sitem1[i]] + basicstats.ias[basicstats.sitem2[i]] + basicstats.ias[basicstats.sitem3[i]] + basicstats.ias[basicstats.sitem4[i]];
                    // Recorded so the retreat check can reach the live object.
                    basicstats.sfield[i] = aks;


                    aks.SendMessage("setmygoal", manastone);
                    // The speed passed is the summed move value set just above.
                    aks.SendMessage("setmyspeed", (float)aks.GetComponent<hitpoint>().move);



                }

                //防衛
                else if (allcharhp < allplayerhp && sharevalue.enemymana > basicstats.ucost[hkitei])
                {
                    Debug.Log("防衛" + sharevalue.enemymana);
                    // Over 10 summons the rotation gives tiers h, h, j, h, h, j, h, h, j, 0.
                    // Counter 9 is not 2 mod 3, so it yields tier 0.
                    if (summonnum % 3 == 2)
                        rtn = jkitei;
                    else if (summonnum == 9)
                        rtn = 0;
                    else
                        rtn = hkitei;

                    // The gate above checks ucost[hkitei], while the amount charged is ucost[rtn].
                    sharevalue.enemyregen += (float)basicstats.ucost[rtn] / 100;
                    sharevalue.enemymana = sharevalue.enemymana - basicstats.ucost[rtn];

                    bbs = (GameObject)Instantiate(enemyunit[rtn]);
                    bbs.transform.position = spawn;
                    bbs.SendMessage("setmygoal", manastone);
                    // Wraps to keep the rotation in 0..9.
                    summonnum++;
                    if (summonnum == 10)
                        summonnum = 0;
                }
                else if (sharevalue.enemymana > basicstats.ucost[hkitei] * 3)
                {
                    // A normal summon needs three times the top-tier cost in mana; it uses the
                    // same rotation as the defensive branch.
                    Debug.Log("通常" + sharevalue.enemymana);

                    if (summonnum % 3 == 2)
                        rtn = jkitei;
                    else if (summonnum == 9)
                        rtn = 0;
                    else
                        rtn = hkitei;


                    sharevalue.enemyregen += (float)basicstats.ucost[rtn] / 100;
                    sharevalue.enemymana = sharevalue.enemymana - basicstats.ucost[rtn];




                    bbs = (GameObject)Instantiate(enemyunit[rtn]);

                    bbs.transform.position = spawn;
                    bbs.SendMessage("setmygoal", manastone);
                    summonnum++;
                    if (summonnum == 10)
                        summonnum = 0;
                }
                else if (allunithp > allplayerhp && itemloop <= myspiritnum.length && basicstats.trial == false)
                {
                    int itmus = 0;
                    Debug.Log("アイテム購入?" + sharevalue.enemymana);
                    // Table positions 0..6 map to item ids 1, 2, 3, 4, 9, 10, 11.
                    switch (itemtable)
                    {
                        case 0:
                            itmus = 1;
                            break;
                        case 1:
                            itmus = 2;
                            break;
                        case 2:
                            itmus = 3;
                            break;
                        case 3:
                            itmus = 4;
                            break;
                        case 4:
                            itmus = 9;
                            break;
                        case 5:
                            itmus = 10;
                            break;
                        case 6:
                            itmus = 11;
                            break;
                        default:
                            Debug.Log("error");
                            break;
                    }
                    // Nothing is bought unless mana strictly exceeds the price; itemtable only
                    // advances on a purchase.
                    if (basicstats.icost[itmus] < sharevalue.enemymana)
                    {
                        Debug.Log("アイテム購入");
                        sharevalue.enemymana = sharevalue.enemymana - basicstats.icost[itmus];
                        itemstock[itmus] = itemstock[itmus] + 1;
                        itemtable = itemtable + 1;
                        if (itemtable > 6)
                        {
                            // After the first pass, positions cycle 3 to 6 (items 4, 9, 10, 11).
                            // Example: with one spirit, buying stops after itemloop reaches 2.
                            itemtable = itemtable - 4;
                            itemloop++;
                        }
                    }
                }

                // Reset only after a decision step has run.
                cooldown = 0;

            }
        }

        // Logs each spirit index and its state.
        if (Input.GetKeyDown("enter"))
        {
            for (int m = 0; m < myspiritnum.length; m++)
                Debug.Log(((int[])myspiritnum[m])[0] + " / " + ((int[])myspiritnum[m])[1]);
        }
	
	}

}
