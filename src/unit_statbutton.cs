/*
 * Drives the stat buttons of the summon panel. The button's own GameObject name picks one of four
 * upgrade levels to raise or lower, and each level stays between 0 and 2 if it starts there.
 * Afterwards the summon stats and cost for the clicked icon are rebuilt from basicstats and shown
 * on the sibling stat and cost labels. summon in q later copies those stats into new units.
 */
using UnityEngine;

[System.Serializable]
public class unit_statbutton : MonoBehaviour
{
    public virtual void  Start ()
    {
    }
    
    public virtual void  Update ()
    {
    }
    
    public virtual void  stat_upgrade ()
    {
        string buttonname = name;
        
        // This compares against the object name, so a renamed button goes to the branch that logs
        // error.
        if (buttonname == "hp_up")
        {
            if (sharevalue.hpup != 2)
                sharevalue.hpup += 1;
        }
        else
            if (buttonname == "attack_up")
        {
            if (sharevalue.attackup != 2)
                sharevalue.attackup += 1;
        }
        else
            if (buttonname == "as_up")
        {
            if (sharevalue.asup != 2)
                sharevalue.asup += 1;
        }
        else
            if (buttonname == "move_up")
        {
            if (sharevalue.moveup != 2)
                sharevalue.moveup += 1;
        }
        else
            if (buttonname == "hp_down")
        {
            if (sharevalue.hpup != 0)
                sharevalue.hpup -= 1;
        }
        else
            if (buttonname == "attack_down")
        {
            if (sharevalue.attackup != 0)
                sharevalue.attackup -= 1;
        }
        else
            if (buttonname == "as_down")
        {
            if (sharevalue.asup != 0)
                sharevalue.asup -= 1;
        }
        else
            if (buttonname == "move_down")
        {
            if (sharevalue.moveup != 0)
                sharevalue.moveup -= 1;
        }
        else
            Debug.Log("error");
        
        // Each stat scales with its level: levels 0, 1 and 2 give one, two and three times the
        // base, e.g. base hp 50 at level 2 gives 150.
        sharevalue.summonhp = basicstats.uhp[sharevalue.clickedicon] * (sharevalue.hpup + 1);
        sharevalue.summonattack = basicstats.udamage_u[sharevalue.clickedicon] * (sharevalue.attackup + 1);
        sharevalue.summonas = basicstats.uattackspeed[sharevalue.clickedicon] * (sharevalue.asup + 1);
        sharevalue.summonmove = basicstats.umovespeed[sharevalue.clickedicon] * (sharevalue.moveup + 1);
        // The cost grows with the sum of all levels: base 100 with hp at 2 and attack at 1 costs
        // 100 × 4 = 400.
        sharevalue.summoncost = basicstats.ucost[sharevalue.clickedicon] * (1 + sharevalue.hpup + sharevalue.attackup + sharevalue.asup + sharevalue.moveup);
        
        UILabel statlabel = (UILabel) transform.parent.transform.FindChild("stat").GetComponent("UILabel");
        statlabel.text = sharevalue.summonhp.ToString() + "\n\n" + sharevalue.summonattack.ToString() + "\n\n" + sharevalue.summonas.ToString() + "\n\n" + sharevalue.summonmove.ToString();
        
        
        UILabel costlabel = (UILabel) transform.parent.transform.FindChild("cost").GetComponent("UILabel");
        costlabel.text = sharevalue.summoncost.ToString();
    }
    
    public virtual void  Main ()
    {
    }
}
