/*
 * Runs melee attacks on a unit's hitarea child. It locks onto an opposing object in its trigger,
 * sends moveng to its parent, faces the target and cuts the target's hitpoint directly whenever
 * the cooldown reaches 100, moving the char Animator between idle, attack and run. When the
 * target's hitpoint drops below 1 or it leaves the trigger, the unit sends moveok to its parent.
 * Targets on layers 11 and 19 are replaced by any unit or tower that enters range.
 */
using UnityEngine;

[System.Serializable]
public class unit : MonoBehaviour
{
    public GameObject target;
    public float cooldown;
    public float attackspeed;
    public Animator myanime;
    
    public virtual void  Start ()
    {
        // Caches the Animator of the sibling named char, which every animation call below uses.
        myanime = (Animator) transform.parent.transform.FindChild("char").GetComponent(typeof(Animator));
        cooldown = 100;
    }
    
    public virtual void  Update ()
    {
        if (cooldown < 100)
            cooldown += Time.deltaTime*attackspeed;
        
        if (target != null)
        {
            transform.parent.SendMessage("moveng");
            transform.parent.transform.LookAt(target.transform);
            Quaternion parentrot = transform.parent.transform.rotation;
            parentrot.x = 0;
            transform.parent.transform.rotation = parentrot;
            parentrot = transform.parent.transform.rotation;
            parentrot.z = 0;
            transform.parent.transform.rotation = parentrot;
            
            if (cooldown < 100)
            {
                myanime.SetBool("idle", true);
            }
            else
            {
                myanime.CrossFade("attack", 0.1f);
                
                // Unless the parent's hitpoint has towerattack set, damage against layer 11 is cut
                // to a tenth: attack 30 removes 3 instead of 30.
                if (!((hitpoint) gameObject.transform.parent.gameObject.GetComponent(typeof(hitpoint))).towerattack && target.gameObject.layer == 11)
                    ((hitpoint) target.GetComponent(typeof(hitpoint))).am = ((hitpoint) target.GetComponent(typeof(hitpoint))).am - (((hitpoint) transform.parent.GetComponent(typeof(hitpoint))).attack / 10);
                else
                    ((hitpoint) target.GetComponent(typeof(hitpoint))).am = ((hitpoint) target.GetComponent(typeof(hitpoint))).am - ((hitpoint) transform.parent.GetComponent(typeof(hitpoint))).attack;
                
                //layer11は大砲の塔だよ
                
                ((AudioSource) GetComponent(typeof(AudioSource))).Play();
                
                
                cooldown = 0;
            }
            // This runs every frame, so a target killed by another attacker is also released here.
            if (((hitpoint) target.GetComponent(typeof(hitpoint))).am < 1)
            {
                target = null;
                myanime.SetBool("idle", false);
                transform.parent.SendMessage("moveok");
            }
            
        }
    }
    
    public virtual void  OnTriggerStay ( Collider obj  )
    {
        //ターゲットセットしていなくて
        if (target == null)
        {
            if (transform.parent.gameObject.tag == "Player" && obj.gameObject.tag == "enemy")
            {
                // A unit with no target accepts four layers, including 11 and 19.
                if (obj.gameObject.layer == 10 || obj.gameObject.layer == 16 || obj.gameObject.layer == 11 || obj.gameObject.layer == 19)
                {
                    target = obj.gameObject;
                    myanime.CrossFade("idle", 0.1f);
                }
                
            }
            else
                if (transform.parent.gameObject.tag == "enemy" && obj.gameObject.tag == "Player")
                
                if (obj.gameObject.layer == 10 || obj.gameObject.layer == 16 || obj.gameObject.layer == 11 || obj.gameObject.layer == 19)
                {
                    target = obj.gameObject;
                    myanime.CrossFade("idle", 0.1f);
                }
                //そうでなくて、ターゲットが大砲の塔か東乗院の塔なら尖塔だけには移れるようにしておきたいんだよね
        }
        else
            if (target.layer == 11 || target.layer == 19)
        {
            // The unit may switch only while it holds a layer 11 or 19 target, and only to layer
            // 10 or 16.
            if (transform.parent.gameObject.tag == "Player" && obj.gameObject.tag == "enemy")
            {
                if (obj.gameObject.layer == 10 || obj.gameObject.layer == 16)
                {
                    target = obj.gameObject;
                    myanime.CrossFade("idle", 0.1f);
                }
            }
            else
                if (transform.parent.gameObject.tag == "enemy" && obj.gameObject.tag == "Player")
                if (obj.gameObject.layer == 10 || obj.gameObject.layer == 16)
                {
                    target = obj.gameObject;
                    myanime.CrossFade("idle", 0.1f);
                }
        }
    }
    
    public virtual void  OnTriggerExit (  Collider obj  )
    {
        // Only the exit of the current target resets the unit.
        if (obj.gameObject == target)
        {
            target = null;
            
            myanime.SetBool("idle", false);
            // Falls back to the run animation because the parent is told below that it may move
            // again.
            myanime.CrossFade("run", 0.3f);
            
            transform.parent.SendMessage("moveok");
        }
    }
    
    public virtual void  Main ()
    {
    }
}
