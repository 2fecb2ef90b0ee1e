/*
 * Walks a unit to a target grid cell and replaces it with a tower there. Each frame, a missing
 * target sends the unit back toward "playerspawn" and sets the return flags. Arriving within 0.2
 * on x and z calls createtower, which spawns tower[towernum] at the cell, destroys the cell and
 * this unit, and asks "floorarea" to rescan.
 */
using System;
using UnityEngine;

[Serializable]
public class ojisan_stat : MonoBehaviour
{
    public GameObject[] tower = new GameObject[8];
    public GameObject mytargetgrid;
    public int towernum;
    public Material yoyaku;
    public bool returnflg;
    public virtual void Start()
    {
        // The tower index is taken from the selection at spawn time and must fall within 0 to 7.
        towernum = sharevalue.clickedicon;
        returnflg = false;
    }

    public virtual void Update()
    {
        if (!(returnflg))
        {
            if (mytargetgrid == null)
            {
                SendMessage("setmygoal", GameObject.Find("playerspawn"));
                returnflg = true;
                ((hitpoint) GetComponent(typeof(hitpoint))).returnflag = true;
            }
            else if (!(Mathf.Abs(transform.position.x - mytargetgrid.transform.position.x) >= 0.2f) && !(Mathf.Abs(transform.position.z - mytargetgrid.transform.position.z) >= 0.2f))
            {
                // Destroys this object, so nothing later in the unit's life depends on this frame
                // continuing normally.
                createtower();
            }
        }

        // This check still runs after returnflg is set, when mytargetgrid is gone and is passed by.
        if (((hitpoint) GetComponent(typeof(hitpoint))).am < 1 && mytargetgrid != null)
        {
            mytargetgrid.layer = 8;
            mytargetgrid.renderer.material = yoyaku;
        }
    }

    public virtual void createtower()
    {
        GameObject obj = (GameObject) Instantiate(tower[towernum]);
        obj.tag = gameObject.tag;
        obj.transform.position = mytargetgrid.transform.position;
        Vector3 pos = obj.transform.position;
        // The y value is forced to 0, so the tower's height does not follow the grid cell's
        // height.
        pos.y = 0;
        obj.transform.position = pos;
        Destroy(mytargetgrid);
        GameObject.Find("floorarea").SendMessage("rescan");
        Destroy(gameObject);
    }

    public virtual void Main()
    {
    }

}
