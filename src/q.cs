/*
 * Spawns a player-side unit from the prefab picked by the shared clickedicon index, after checking
 * game state, trial limits and mana. summon runs its checks in order and shows the first reason
 * that fails on the errmsg object. On success it copies the current summon stats from sharevalue
 * into the new unit's hitpoint and attack components, sends it toward the enemy mana stone, then
 * charges the mana and raises regeneration.
 */
using UnityEngine;

[System.Serializable]
public class q : MonoBehaviour
{
    /// <summary>
    /// Indexed by sharevalue.clickedicon; in the trial, only indexes 0 to 2 get past the checks in
    /// summon.
    /// </summary>
    public GameObject[] summontarget = new GameObject[8];
    public virtual void  Start ()
    {
    }
    
    public virtual void  Update ()
    {
    }
    
    public virtual void  summon ()
    {
        bool flag = true;
        
        // When ggflag is true the whole method does nothing and shows no message.
        if (sharevalue.ggflag != true)
            if (sharevalue.pauseflag == flag)
            {
                GameObject.Find("errmsg").guiText.text = "ポーズ中";
                GameObject.Find("errmsg").SendMessage("changealpha");
            }
            else
                if (basicstats.trial == flag && sharevalue.clickedicon > 2)
            {
                GameObject.Find("errmsg").guiText.text = "体験版では使用できません";
                GameObject.Find("errmsg").SendMessage("changealpha");
            }
            else
                if (! (sharevalue.summoncost <= sharevalue.playermana))
            {
                GameObject.Find("errmsg").guiText.text = "マナが足りません";
                GameObject.Find("errmsg").SendMessage("changealpha");
            }
            else
            {
                GameObject sontarget = null;
                sontarget = (GameObject) Instantiate(summontarget[sharevalue.clickedicon]);
                sontarget.transform.position = sharevalue.playerspawn;
                
                
                
                sontarget.tag = "Player";
                ((hitpoint) sontarget.GetComponent(typeof(hitpoint))).am = sharevalue.summonhp;
                ((hitpoint) sontarget.GetComponent(typeof(hitpoint))).attack = sharevalue.summonattack;
                ((hitpoint) sontarget.GetComponent(typeof(hitpoint))).aspeed = sharevalue.summonas;
                
                // This reads the prefab's own unitnum before it is overwritten with clickedicon
                // below, so the prefab decides whether the robo or the unit attack script gets the
                // attack speed.
                if (((hitpoint) sontarget.GetComponent(typeof(hitpoint))).unitnum == 5)
                    ((robo) ((Component) sontarget.transform.FindChild("hitarea")).GetComponent(typeof(robo))).attackspeed = sharevalue.summonas;
                else
                
                    ((unit) ((Component) sontarget.transform.FindChild("hitarea")).GetComponent(typeof(unit))).attackspeed = sharevalue.summonas;   
                    
                    
                
                ((hitpoint) sontarget.GetComponent(typeof(hitpoint))).move = sharevalue.summonmove;
                ((hitpoint) sontarget.GetComponent(typeof(hitpoint))).unitnum = sharevalue.clickedicon;
                ((hitpoint) sontarget.GetComponent(typeof(hitpoint))).cost = sharevalue.summoncost;
                sontarget.SendMessage("setmygoal", GameObject.Find("enemy_manastone"));
                sontarget.SendMessage("setmyspeed", System.Convert.ToSingle(sharevalue.summonmove));
                
                // Mana drops by the full cost and regeneration rises by a hundredth of it, so a
                // cost of 200 adds 2 to regen.
                sharevalue.playermana -= System.Convert.ToSingle(sharevalue.summoncost);
                sharevalue.playerregen += System.Convert.ToSingle(sharevalue.summoncost) / 100;
                
                ((AudioSource) GetComponent(typeof(AudioSource))).Play();
            }
    }
    
    public virtual void  Main ()
    {
    }
}
