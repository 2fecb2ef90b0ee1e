/*
 * Unlocks the spirit at the clicked icon for mana: outside the trial and with enough mana, it
 * deducts basicstats.scost, marks that spirit as waiting and asks the parent to refresh its info.
 */
using UnityEngine;

[System.Serializable]
public class summon_spirit : MonoBehaviour
{
    public virtual void  Start ()
    {
    }
    
    public virtual void  Update ()
    {
    }
    
    public virtual void  summonspirit ()
    {
        bool flag = true;
        // 体験版だったら無効にする
        if (basicstats.trial == flag)
        {
            GameObject.Find("errmsg").guiText.text = "体験版では使用できません";
            GameObject.Find("errmsg").SendMessage("changealpha");
        }
        else
            if (! (basicstats.scost <= sharevalue.playermana))
        {
            GameObject.Find("errmsg").guiText.text = "マナが足りません";
            GameObject.Find("errmsg").SendMessage("changealpha");
        }
        else
        {
            sharevalue.playermana -= basicstats.scost;
            
            basicstats.sstatus[sharevalue.clickedicon] = "待機中";
            // Each unlock doubles the price of the next, e.g. 100, then 200, then 400.
            basicstats.scost *= 2;
            transform.parent.gameObject.SendMessage("changeinfo");
        }
    }
    
    public virtual void  Main ()
    {
    }
}
