/*
 * Fills an info panel from the static tables in basicstats, choosing rows by the tab letter and
 * icon index held in sharevalue. changeinfo rebuilds the panel when asked: the "t" and "u" tabs
 * get a name, description, stat block and cost, and the "s" tab gets either a status view or an
 * equipment view, depending on sharevalue.itemmode. The status view shows, hides, relabels and
 * enables child buttons according to the spirit's status string. Update keeps only the spirit stat
 * label current each frame, adding the bonuses of the four equipped items to the base stats. Every
 * widget is found by child name under this transform on each call, so the panel hierarchy must
 * contain those names.
 */
using System;
using UnityEngine;

/// <summary>
/// Holds no fields of its own; all state it reads or writes lives in the static members of
/// sharevalue and basicstats.
/// </summary>
[Serializable]
public class menuinfo : MonoBehaviour
{
    /// <summary>
    /// Empty because nothing is cached: each method finds its children again when it runs.
    /// </summary>
    public virtual void Start()
    {
    }

    /// <summary>
    /// Refreshes the live spirit stats each frame.
    /// </summary>
    public virtual void Update()
    {
        // This runs every frame only for the spirit tab, so current HP and equipment changes show
        // without another changeinfo call. It writes to the "stat" label even while the item page
        // is open.
        if (sharevalue.clickedtab == "s")
        {
            // The label is looked up by name on every frame. If no child is called "stat",
            // FindChild returns null and the GetComponent call throws.
            UILabel stattext = (UILabel) transform.FindChild("stat").GetComponent("UILabel");
            // Total max HP is the spirit's own max HP plus the HP bonus of the item in each of
            // its four slots. Each slot value is used as an index into the item tables, so an
            // empty slot must still map to a valid entry. For example, base 100 with slot bonuses
            // 10, 0, 0, 5 gives 115.
            int addhp = basicstats.smaxhp[sharevalue.clickedicon] + basicstats.ihp[basicstats.sitem1[sharevalue.clickedicon]] + basicstats.ihp[basicstats.sitem2[sharevalue.clickedicon]] + basicstats.ihp[basicstats.sitem3[sharevalue.clickedicon]] + basicstats.ihp[basicstats.sitem4[sharevalue.clickedicon]];
            // Attack uses the same pattern as max HP: the spirit's base value plus the idamage_u
            // bonus of each of the four slot items, so base 20 with bonuses 5, 0, 3, 0 gives 28.
            int addattack = basicstats.sdamage_u[sharevalue.clickedicon] + basicstats.idamage_u[basicstats.sitem1[sharevalue.clickedicon]] + basicstats.idamage_u[basicstats.sitem2[sharevalue.clickedicon]] + basicstats.idamage_u[basicstats.sitem3[sharevalue.clickedicon]] + basicstats.idamage_u[basicstats.sitem4[sharevalue.clickedicon]];
            // Attack speed adds the ias bonus of each slot item to the base value. All of these
            // are int additions with no cap or floor, so negative item values lower the total.
            int addas = basicstats.sattackspeed[sharevalue.clickedicon] + basicstats.ias[basicstats.sitem1[sharevalue.clickedicon]] + basicstats.ias[basicstats.sitem2[sharevalue.clickedicon]] + basicstats.ias[basicstats.sitem3[sharevalue.clickedicon]] + basicstats.ias[basicstats.sitem4[sharevalue.clickedicon]];
            // Move speed sums the same way, from smovespeed and the imove bonus of each slot item.
            int addmove = basicstats.smovespeed[sharevalue.clickedicon] + basicstats.imove[basicstats.sitem1[sharevalue.clickedicon]] + basicstats.imove[basicstats.sitem2[sharevalue.clickedicon]] + basicstats.imove[basicstats.sitem3[sharevalue.clickedicon]] + basicstats.imove[basicstats.sitem4[sharevalue.clickedicon]];
            // Current HP comes from shp and is shown against the computed total, with no clamping,
            // so shp 80 and addhp 115 display as "80 / 115". The four rows are separated by blank
            // lines, the same layout changeinfo uses for the t and u stat blocks.
            stattext.text = basicstats.shp[sharevalue.clickedicon].ToString() + " / " + addhp.ToString() + "\n\n" + addattack.ToString() + "\n\n" + addas.ToString() + "\n\n" + addmove.ToString();
        }
    }

    /// <summary>
    /// Redraws the panel for the current sharevalue.clickedtab and clickedicon. For the spirit tab
    /// it also reads itemmode, itempage, selecteditemnum and selectedslotnum, so callers must set
    /// those before calling.
    /// </summary>
    public virtual void changeinfo()
    {
        // The big icon is updated before the tab switch, so it changes even when the tab letter
        // falls into the default case.
        UISprite bigicon = (UISprite) transform.FindChild("bigicon").gameObject.GetComponent("UISprite");
        // The sprite name is the tab letter followed by the 1-based icon number, so tab "u" with
        // clickedicon 2 gives "u3".
        bigicon.spriteName = (sharevalue.clickedtab + (sharevalue.clickedicon + 1).ToString());
        // These locals are declared at method scope so that every switch section can assign the
        // ones it needs. Each branch fetches only the widgets it touches.
        UILabel nametext = null;
        UILabel discriptiontext = null;
        UILabel stattext = null;
        UILabel costtext = null;
        UILabel leveltext = null;
        UILabel modetext = null;
        UILabel labelviewheal, labelitemtrans, labelsummon;
        UIImageButton viewheal, itemtrans, summon;
        UILabel labelupgrade;
        GameObject hpup, attackup, asup;
        string spiritstatus;
        UILabel item_0, item_1, item_2;
        UILabel pagetext;
        UILabel itemnametext, itemstocktext;
        UIImageButton item_statbutton1, item_statbutton2, item_statbutton3, item_statbutton4;
        int slotnum;
        UIImageButton item_poss0, item_poss1, item_poss2;

        switch (sharevalue.clickedtab)
        {
            // Tower tab: fills the stat block with HP, damage, attack speed and range from the
            // t-tables.
            case "t":
                nametext = (UILabel) transform.FindChild("name").GetComponent("UILabel");
                discriptiontext = (UILabel) transform.FindChild("discription").GetComponent("UILabel");
                stattext = (UILabel) transform.FindChild("stat").GetComponent("UILabel");
                costtext = (UILabel) transform.FindChild("cost").GetComponent("UILabel");
                nametext.text = basicstats.tname[sharevalue.clickedicon];
                discriptiontext.text = basicstats.tdiscription[sharevalue.clickedicon];
                // Only the range value is formatted, with "f2", so 1.5 shows as "1.50". The other
                // stats use the plain ToString output.
                stattext.text = (((((basicstats.thp[sharevalue.clickedicon].ToString() + "\n\n") + basicstats.tdamage_u[sharevalue.clickedicon].ToString()) + "\n\n") + basicstats.tattackspeed[sharevalue.clickedicon].ToString()) + "\n\n") + basicstats.trange[sharevalue.clickedicon].ToString("f2");
                costtext.text = basicstats.tcost[sharevalue.clickedicon].ToString();
                break;

            // Unit tab: the stats are copied into sharevalue.summon* before they are displayed, so
            // these static fields hold the last unit viewed after this call returns.
            case "u":
                nametext = (UILabel) transform.FindChild("name").GetComponent("UILabel");
                discriptiontext = (UILabel) transform.FindChild("discription").GetComponent("UILabel");
                stattext = (UILabel) transform.FindChild("stat").GetComponent("UILabel");
                costtext = (UILabel) transform.FindChild("cost").GetComponent("UILabel");
                sharevalue.summonhp = basicstats.uhp[sharevalue.clickedicon];
                sharevalue.summonattack = basicstats.udamage_u[sharevalue.clickedicon];
                sharevalue.summonas = basicstats.uattackspeed[sharevalue.clickedicon];
                sharevalue.summonmove = basicstats.umovespeed[sharevalue.clickedicon];
                sharevalue.summoncost = basicstats.ucost[sharevalue.clickedicon];
                nametext.text = basicstats.uname[sharevalue.clickedicon];
                discriptiontext.text = basicstats.udiscription[sharevalue.clickedicon];
                stattext.text = (((((sharevalue.summonhp.ToString() + "\n\n") + sharevalue.summonattack.ToString()) + "\n\n") + sharevalue.summonas.ToString()) + "\n\n") + sharevalue.summonmove.ToString();
                costtext.text = sharevalue.summoncost.ToString();
                break;

            case "s":
                // The spirit tab has two views: the status view, and the equipment view when
                // itemmode is set.
                if (!(sharevalue.itemmode))
                {
                    // In the status view the name label sits one level deeper than the others,
                    // under the "InputRangeFrom" child.
                    nametext = (UILabel) transform.FindChild("InputRangeFrom").transform.FindChild("name").GetComponent("UILabel");
                    leveltext = (UILabel) transform.FindChild("lv").GetComponent("UILabel");
                    costtext = (UILabel) transform.FindChild("cost").GetComponent("UILabel");
                    modetext = (UILabel) transform.FindChild("mode").GetComponent("UILabel");
                    // The mode label shows the raw status string, the same value that picks the
                    // layout below.
                    modetext.text = basicstats.sstatus[sharevalue.clickedicon];
                    nametext.text = basicstats.sname[sharevalue.clickedicon];
                    // Level and exp are concatenated as they are, while slove uses "N2": two
                    // decimals with group separators in the current culture, such as 1234.5 giving
                    // "1,234.50" in an English culture.
                    leveltext.text = (((((basicstats.slv[sharevalue.clickedicon] + "\n\n") + basicstats.sexp[sharevalue.clickedicon]) + "\n\n") + basicstats.slove[sharevalue.clickedicon].ToString("N2")));
                    // scost is used as one value for every spirit, not indexed by the selection.
                    costtext.text = basicstats.scost.ToString();
                    // The labels, buttons and upgrade markers are fetched before the status
                    // branches because most of those branches write to them.
                    labelupgrade = (UILabel) transform.FindChild("upp").GetComponent("UILabel");
                    labelviewheal = (UILabel) transform.FindChild("viewheal").transform.FindChild("Label").GetComponent("UILabel");
                    labelitemtrans = (UILabel) transform.FindChild("itemtrans").transform.FindChild("Label").GetComponent("UILabel");
                    labelsummon = (UILabel) transform.FindChild("goback").transform.FindChild("Label").GetComponent("UILabel");
                    viewheal = (UIImageButton) transform.FindChild("viewheal").GetComponent("UIImageButton");
                    itemtrans = (UIImageButton) transform.FindChild("itemtrans").GetComponent("UIImageButton");
                    summon = (UIImageButton) transform.FindChild("goback").GetComponent("UIImageButton");
                    // The three upgrade markers are shown and hidden together.
                    hpup = transform.FindChild("hp_up").gameObject;
                    attackup = transform.FindChild("attack_up").gameObject;
                    asup = transform.FindChild("as_up").gameObject;
                    // The status string chooses one of six layouts. Any other value only logs
                    // "error" and leaves the children as the previous call left them.
                    spiritstatus = basicstats.sstatus[sharevalue.clickedicon];
                    // The "未召喚" layout shows the cost display and the "summon" child, hides the
                    // three action buttons, and clears the upgrade text and markers.
                    if (spiritstatus == "未召喚")
                    {
                        // summon
                        transform.FindChild("cost").active = true;
                        transform.FindChild("cost_title").active = true;
                        transform.FindChild("summon").active = true;
                        transform.FindChild("viewheal").active = false;
                        transform.FindChild("itemtrans").active = false;
                        transform.FindChild("goback").active = false;
                        labelupgrade.text = string.Empty;
                        hpup.active = false;
                        attackup.active = false;
                        asup.active = false;
                    }
                    else if (spiritstatus == "待機中")
                    {
                        // The "待機中" layout hides the cost and summon children, then shows and
                        // enables all three action buttons with new label texts.
                        transform.FindChild("cost").active = false;
                        transform.FindChild("cost_title").active = false;
                        transform.FindChild("summon").active = false;
                        transform.FindChild("viewheal").active = true;
                        transform.FindChild("itemtrans").active = true;
                        transform.FindChild("goback").active = true;


                        labelviewheal.text = "回復";
                        labelitemtrans.text = "装備";
                        labelsummon.text = "出撃";

                        viewheal.isEnabled = true;
                        itemtrans.isEnabled = true;
                        summon.isEnabled = true;

                        // The upgrade markers appear only when supgrade is not zero, with the
                        // count in parentheses, so 2 shows "(2)". A value of 0 clears the text and
                        // hides the markers.
                        if (basicstats.supgrade[sharevalue.clickedicon] != 0)
                        {
                            labelupgrade.text = "(" + basicstats.supgrade[sharevalue.clickedicon].ToString() + ")";
                            hpup.active = true;
                            attackup.active = true;
                            asup.active = true;
                        }
                        else
                        {
                            labelupgrade.text = string.Empty;
                            hpup.active = false;
                            attackup.active = false;
                            asup.active = false;
                        }

                    }
                    else if (spiritstatus == "出撃中")
                    {
                        // The "出撃中" layout shows the same three buttons but changes their labels.
                        // It never shows the upgrade markers.
                        transform.FindChild("cost").active = false;
                        transform.FindChild("cost_title").active = false;
                        transform.FindChild("summon").active = false;
                        transform.FindChild("viewheal").active = true;
                        transform.FindChild("itemtrans").active = true;
                        transform.FindChild("goback").active = true;


                        labelviewheal.text = "シンクロ";
                        labelitemtrans.text = "強制転送";

                        // The on-field object for this spirit must carry a hitpoint component, or
                        // reading its returnflag below throws.
                        hitpoint fieldstat = (hitpoint) basicstats.sfield[sharevalue.clickedicon].GetComponent(typeof(hitpoint));

                        // The goback label switches on the field object's returnflag, so the same
                        // button reads "退却" before a return is ordered and "退却撤回" after.
                        if (!fieldstat.returnflag)
                        {
                            labelsummon.text = "退却";
                        }
                        else
                        {
                            labelsummon.text = "退却撤回";
                        }


                        viewheal.isEnabled = true;
                        itemtrans.isEnabled = true;
                        summon.isEnabled = true;

                        labelupgrade.text = string.Empty;
                        hpup.active = false;
                        attackup.active = false;
                        asup.active = false;


                    }
                    else if (spiritstatus == "回復中")
                    {
                        // The "回復中" layout shows the three buttons with its own labels and applies
                        // the same supgrade rule for the upgrade markers.
                        transform.FindChild("cost").active = false;
                        transform.FindChild("cost_title").active = false;
                        transform.FindChild("summon").active = false;
                        transform.FindChild("viewheal").active = true;
                        transform.FindChild("itemtrans").active = true;
                        transform.FindChild("goback").active = true;



                        labelviewheal.text = "回復終了";
                        labelitemtrans.text = "装備";
                        labelsummon.text = "様子確認";

                        viewheal.isEnabled = true;
                        itemtrans.isEnabled = true;
                        summon.isEnabled = true;

                        // This is the same check as in the "待機中" layout: a nonzero supgrade shows
                        // "(n)" and the markers.
                        if (basicstats.supgrade[sharevalue.clickedicon] != 0)
                        {
                            labelupgrade.text = "(" + basicstats.supgrade[sharevalue.clickedicon].ToString() + ")";
                            hpup.active = true;
                            attackup.active = true;
                            asup.active = true;
                        }
                        else
                        {
                            labelupgrade.text = string.Empty;
                            hpup.active = false;
                            attackup.active = false;
                            asup.active = false;
                        }
                    }
                    else if (spiritstatus == "囚われ")
                    {
                        // In the "囚われ" layout the goback button stays visible but is disabled.
                        transform.FindChild("cost").active = false;
                        transform.FindChild("cost_title").active = false;
                        transform.FindChild("summon").active = false;
                        transform.FindChild("viewheal").active = true;
                        transform.FindChild("itemtrans").active = true;
                        transform.FindChild("goback").active = true;

                        labelviewheal.text = "視点変更";
                        labelitemtrans.text = "強制転送";
                        labelsummon.text = "退却";

                        viewheal.isEnabled = true;
                        itemtrans.isEnabled = true;
                        // Only summon is disabled. The other two buttons stay usable in this
                        // status.
                        summon.isEnabled = false;

                        labelupgrade.text = string.Empty;
                        hpup.active = false;
                        attackup.active = false;
                        asup.active = false;
                    }
                    else if (spiritstatus == "敵対中")
                    {
                        // The "敵対中" layout hides every action child and changes no button labels.
                        // Only the upgrade text and markers are cleared.
                        transform.FindChild("cost").active = false;
                        transform.FindChild("cost_title").active = false;
                        transform.FindChild("summon").active = false;
                        transform.FindChild("viewheal").active = false;
                        transform.FindChild("itemtrans").active = false;
                        transform.FindChild("goback").active = false;

                        labelupgrade.text = string.Empty;
                        hpup.active = false;
                        attackup.active = false;
                        asup.active = false;

                    }
                    else if (spiritstatus == "拘束中")
                    {
                        // The "拘束中" layout hides goback and relabels the other two buttons. Only
                        // itemtrans has isEnabled set here; viewheal keeps whatever enabled state
                        // an earlier call gave it.
                        transform.FindChild("cost").active = false;
                        transform.FindChild("cost_title").active = false;
                        transform.FindChild("summon").active = false;
                        transform.FindChild("viewheal").active = true;
                        transform.FindChild("itemtrans").active = true;
                        transform.FindChild("goback").active = false;

                        labelviewheal.text = "矯正";
                        labelitemtrans.text = "装備";

                        itemtrans.isEnabled = true;

                        labelupgrade.text = string.Empty;
                        hpup.active = false;
                        attackup.active = false;
                        asup.active = false;
                    }
                    else
                    {
                        // The status string matched none of the six layouts, so nothing below the
                        // shared labels is changed.
                        Debug.Log("error");
                    }
                }
                else
                {


                    // Equipment view: each of the four slot buttons is labelled with the name of
                    // the item index stored in that slot.
                    UILabel item_statslot1text = (UILabel) transform.FindChild("itemslot1").transform.FindChild("Label").GetComponent("UILabel");
                    UILabel item_statslot2text = (UILabel) transform.FindChild("itemslot2").transform.FindChild("Label").GetComponent("UILabel");
                    UILabel item_statslot3text = (UILabel) transform.FindChild("itemslot3").transform.FindChild("Label").GetComponent("UILabel");
                    UILabel item_statslot4text = (UILabel) transform.FindChild("itemslot4").transform.FindChild("Label").GetComponent("UILabel");


                    // A slot value is used directly as an index into iname, so an empty slot still
                    // needs a valid name entry.
                    item_statslot1text.text = basicstats.iname[basicstats.sitem1[sharevalue.clickedicon]];
                    item_statslot2text.text = basicstats.iname[basicstats.sitem2[sharevalue.clickedicon]];
                    item_statslot3text.text = basicstats.iname[basicstats.sitem3[sharevalue.clickedicon]];
                    item_statslot4text.text = basicstats.iname[basicstats.sitem4[sharevalue.clickedicon]];


                    // The three item buttons show one page of three consecutive item indices. Page
                    // p covers p*3 to p*3+2, so page 2 lists items 6, 7 and 8.
                    item_0 = (UILabel) transform.FindChild("item0").transform.FindChild("Label").GetComponent("UILabel");
                    item_1 = (UILabel) transform.FindChild("item1").transform.FindChild("Label").GetComponent("UILabel");
                    item_2 = (UILabel) transform.FindChild("item2").transform.FindChild("Label").GetComponent("UILabel");

                    // On page 0 the first entry shows the fixed text "装備を外す" instead of iname[0],
                    // so index 0 is offered as a choice of its own. Other pages use iname as it
                    // is.
                    if (sharevalue.itempage == 0)
                    {
                        item_0.text = "装備を外す";
                    }
                    else
                    {
                        item_0.text = basicstats.iname[(sharevalue.itempage * 3)];
                    }
                    item_1.text = basicstats.iname[(sharevalue.itempage * 3 + 1)];
                    item_2.text = basicstats.iname[(sharevalue.itempage * 3 + 2)];

                    pagetext = (UILabel) transform.FindChild("page").GetComponent("UILabel");
                    // The page count is fixed at 4 in the text, so itempage 1 shows "2/4". If
                    // itempage stays within 0 to 3, item indices reach 11.
                    pagetext.text = ((sharevalue.itempage + 1).ToString() + "/4");

                    itemnametext = (UILabel) transform.FindChild("itemname").GetComponent("UILabel");
                    discriptiontext = (UILabel) transform.FindChild("itemdiscription").GetComponent("UILabel");
                    costtext = (UILabel) transform.FindChild("itemcost").GetComponent("UILabel");
                    itemstocktext = (UILabel) transform.FindChild("itemstock").GetComponent("UILabel");
                    // The detail area describes the item chosen by selecteditemnum, which may lie
                    // on a page other than the one being listed.
                    itemnametext.text = basicstats.iname[sharevalue.selecteditemnum];
                    discriptiontext.text = basicstats.idiscription[sharevalue.selecteditemnum];
                    costtext.text = basicstats.icost[sharevalue.selecteditemnum].ToString();
                    itemstocktext.text = basicstats.istock[sharevalue.selecteditemnum].ToString();

                    item_statbutton1 = (UIImageButton) transform.FindChild("itemslot1").GetComponent("UIImageButton");
                    item_statbutton2 = (UIImageButton) transform.FindChild("itemslot2").GetComponent("UIImageButton");
                    item_statbutton3 = (UIImageButton) transform.FindChild("itemslot3").GetComponent("UIImageButton");
                    item_statbutton4 = (UIImageButton) transform.FindChild("itemslot4").GetComponent("UIImageButton");

                    // All four slot buttons are enabled first and then the selected one is
                    // disabled, so only one slot shows as chosen. A selectedslotnum outside 1 to 4
                    // leaves all four enabled.
                    item_statbutton1.isEnabled = true;
                    item_statbutton2.isEnabled = true;
                    item_statbutton3.isEnabled = true;
                    item_statbutton4.isEnabled = true;

                    slotnum = sharevalue.selectedslotnum;

                    if (slotnum == 1)
                    {
                        item_statbutton1.isEnabled = false;
                    }
                    else if (slotnum == 2)
                    {
                        item_statbutton2.isEnabled = false;
                    }
                    else if (slotnum == 3)
                    {
                        item_statbutton3.isEnabled = false;
                    }
                    else if (slotnum == 4)
                    {
                        item_statbutton4.isEnabled = false;
                    }
                    else
                    {
                    }

                    // The three item buttons follow the same rule as the slots: enable all, then
                    // disable the one whose index equals selecteditemnum.
                    item_poss0 = (UIImageButton) transform.FindChild("item0").GetComponent("UIImageButton");
                    item_poss1 = (UIImageButton) transform.FindChild("item1").GetComponent("UIImageButton");
                    item_poss2 = (UIImageButton) transform.FindChild("item2").GetComponent("UIImageButton");

                    item_poss0.isEnabled = true;
                    item_poss1.isEnabled = true;
                    item_poss2.isEnabled = true;


                    // The index is matched against the current page only. On page 1 with item 4
                    // selected, item_poss1 is disabled; if the selected item is on another page,
                    // all three stay enabled.
                    if (sharevalue.selecteditemnum == (sharevalue.itempage * 3))
                    {
                        item_poss0.isEnabled = false;
                    }
                    else if (sharevalue.selecteditemnum == (sharevalue.itempage * 3 + 1))
                    {
                        item_poss1.isEnabled = false;
                    }
                    else if (sharevalue.selecteditemnum == (sharevalue.itempage * 3 + 2))
                    {
                        item_poss2.isEnabled = false;
                    }
                }
                break;

            // An unknown tab letter only logs "error". The big icon set earlier has already
            // changed.
            default:
                Debug.Log("error");
                break;
        }

    }

    /// <summary>
    /// Empty.
    /// </summary>
    public virtual void Main()
    {
    }

}
