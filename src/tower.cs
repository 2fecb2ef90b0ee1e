/*
 * Runs the turret on a trigger child of a tower. It picks the first opposing unit or tower that
 * stays in range, turns its parent toward it and fires a bullet prefab whenever the cooldown
 * reaches 100. The parent's tag, Player or enemy, decides which side it is on. The target is
 * dropped when its hitpoint falls below 1 or when it leaves the trigger.
 */
using UnityEngine;

[System.Serializable]
public class tower : MonoBehaviour
{
    public GameObject target;
    public float cooldown;
    public float attackspeed;
    public GameObject shootbullet;
    public virtual void  Start ()
    {
        // The cooldown starts full, so the first target in range is shot at once.
        cooldown = 100;
    }
    
    public virtual void  Update ()
    {
        // The cooldown climbs by attackspeed per second, so with attackspeed 50 the shots are 2
        // seconds apart.
        if (cooldown < 100)
            cooldown += Time.deltaTime*attackspeed;
        
        if (target != null)
        {
            transform.parent.transform.LookAt(target.transform);
            Quaternion parentrot = transform.parent.transform.rotation;
            // Clearing the quaternion's x and z parts keeps only y and w, a turn about the
            // vertical axis, so the tilt from LookAt is dropped.
            parentrot.x = 0;
            transform.parent.transform.rotation = parentrot;
            parentrot = transform.parent.transform.rotation;
            parentrot.z = 0;
            transform.parent.transform.rotation = parentrot;
            
            if (cooldown >= 100)
            {
                GameObject bullet = (GameObject) Instantiate(shootbullet);
                // 味方の弾かどうかわからんといかんやろ。
                if (transform.parent.gameObject.tag == "enemy")
                    if (bullet.tag == "b3")
                        ((bullet_b3_frame) bullet.GetComponent(typeof(bullet_b3_frame))).attach = true;
                    else
                        ((global::bullet) bullet.GetComponent(typeof(global::bullet))).attach = true;
                        
                // b3 bullets are parented to the tower and never get myhitarea set; other bullets
                // record this trigger as their hit area.
                if (bullet.tag == "b3")
                    bullet.transform.parent = transform.parent.transform;
                
                
                bullet.transform.position = transform.parent.transform.position;
                Vector3 bulletpos = bullet.transform.position;
                // Bullets fire from a fixed height of 0.5, whatever the tower's own height.
                bulletpos.y = 0.5f;
                bullet.transform.position = bulletpos;
                
                bullet.transform.LookAt(target.transform);
                Quaternion bulletrot = bullet.transform.rotation;
                bulletrot.x = 0;
                bullet.transform.rotation = bulletrot;
                bulletrot = bullet.transform.rotation;
                bulletrot.z = 0;
                bullet.transform.rotation = bulletrot;
                if (bullet.tag != "b3")
                    ((global::bullet) bullet.GetComponent(typeof(global::bullet))).myhitarea = gameObject;
                
                ((AudioSource) GetComponent(typeof(AudioSource))).Play();
                
                
                cooldown = 0;
            }
            if (((hitpoint) target.GetComponent(typeof(hitpoint))).am < 1)
                target = null;
            
        }
    }
    
    public virtual void  OnTriggerStay ( Collider obj  )
    {
        if (target == null)
        {
            if (transform.parent.gameObject.tag == "Player" && obj.gameObject.tag == "enemy")
            {
                // Only layers 10 and 16, units and towers, can become targets here.
                if (obj.gameObject.layer == 10 || obj.gameObject.layer == 16) //10はunit 16はtower
                target = obj.gameObject;
            }
            else
                if (transform.parent.gameObject.tag == "enemy" && obj.gameObject.tag == "Player")
                if (obj.gameObject.layer == 10 || obj.gameObject.layer == 16)
                target = obj.gameObject;
        }
    }
    
    public virtual void  OnTriggerExit (  Collider obj  )
    {
        // Only the exit of the current target clears it.
        if (obj.gameObject == target)
            target = null;
    }
    
    public virtual void  Main ()
    {
    }
}
