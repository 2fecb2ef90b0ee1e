using System;
using UnityEngine;

/// <summary>
/// Handles board clicks, unit selection and stat display, camera zoom, pan and orbit, and spends
/// mana to send a new unit to a free cell.
/// </summary>
[Serializable]
public class click : MonoBehaviour
{
    public GameObject commonojisan;
    public Material yoyaku;
    public Vector3 rpoint;
    public GameObject floor;
    public float distance;
    
    /// <summary>
    /// captureFramerate fixes game time at 1/60 s per frame, independent of real rendering speed.
    /// </summary>
    public virtual void Start()
    {
        Time.captureFramerate = 60;
        floor = GameObject.Find("floor");
    }
    
    public virtual void Update()
    {
        bool eh = true;
        // Refreshed every frame while something is selected, so stat changes show live and a
        // selection on an unlisted layer is cleared.
        if(((UnityEngine.Object) sharevalue.clickedobj) != ((UnityEngine.Object) null))
        {
            UILabel label1 = null;
            UILabel label2 = null;
            UILabel label3 = null;
            label1 = ((UILabel) GameObject.Find("targetname").GetComponent("UILabel"));
            label2 = ((UILabel) GameObject.Find("targetstats").GetComponent("UILabel"));
            label3 = ((UILabel) GameObject.Find("targetstatstitle").GetComponent("UILabel"));
            // Hides every hit-area marker first so only the selected object's marker stays
            // visible.
            GameObject[] objects0 = GameObject.FindGameObjectsWithTag("hitarea");
            int i0 = 0;
            for (GameObject obj0 = null; i0 < objects0.Length; ++i0) { obj0 = objects0[i0]; {
                    obj0.renderer.enabled = false;
                } }
            if(((UnityEngine.Object) sharevalue.clickedobj.transform.FindChild("hitarea")) != ((UnityEngine.Object) null))((Component) sharevalue.clickedobj.transform.FindChild("hitarea")).renderer.enabled = true;
            // Layers 10, 15, 16 and 17 show four stats including move; layer 11 shows three
            // without move; any other layer drops the selection and blanks the labels.
            switch(sharevalue.clickedobj.layer){
                case 10:
                case 16:
                case 17:
                case 15:
                    label1.text = ((hitpoint) sharevalue.clickedobj.gameObject.GetComponent(typeof(hitpoint))).unitname;
                    // The values are joined with blank lines so they sit row for row beside the
                    // titles in label3.
                    label2.text = ((hitpoint) sharevalue.clickedobj.gameObject.GetComponent(typeof(hitpoint))).am + "\n\n" + ((hitpoint) sharevalue.clickedobj.gameObject.GetComponent(typeof(hitpoint))).attack + "\n\n" + ((hitpoint) sharevalue.clickedobj.gameObject.GetComponent(typeof(hitpoint))).aspeed + "\n\n" + ((hitpoint) sharevalue.clickedobj.gameObject.GetComponent(typeof(hitpoint))).move;
                    label3.text = "HP\n\n攻撃力\n\n攻撃速度\n\n移動速度";
                    break;
                default:
                    if(sharevalue.clickedobj.layer == 11)
                    {
                        label1.text = ((hitpoint) sharevalue.clickedobj.gameObject.GetComponent(typeof(hitpoint))).unitname;
                        label2.text = ((hitpoint) sharevalue.clickedobj.gameObject.GetComponent(typeof(hitpoint))).am + "\n\n" + ((hitpoint) sharevalue.clickedobj.gameObject.GetComponent(typeof(hitpoint))).attack + "\n\n" + ((hitpoint) sharevalue.clickedobj.gameObject.GetComponent(typeof(hitpoint))).aspeed;
                        label3.text = "HP\n\n攻撃力\n\n攻撃速度";
                    }
                    else
                    {
                        sharevalue.clickedobj = null;
                        label1.text = string.Empty;
                        label2.text = string.Empty;
                        label3.text = string.Empty;
                    }
                    break;
            }
        }
        if(Input.GetMouseButtonDown(0))
        {
            Ray r = new Ray();
            RaycastHit hit = new RaycastHit();
            int layers = 0;
            r = Camera.main.ScreenPointToRay(Input.mousePosition);
            // With tab "t" the ray hits only layers 5 and 8 (mask 288); otherwise it hits every
            // layer except 8 and 9 (768 inverted).
            if(((sharevalue.clickedtab == "t")))
            {
                layers = 288;
            }
            else
            {
                layers = 768;
                layers = ~layers;
            }
            if(Physics.Raycast(r, out hit, (float) (float) 100, (int) layers))
            {
                GameObject hit0 = null;
                hit0 = ((Component) hit.collider).gameObject;
                // A grid cell spawns a unit unless paused, which shows a message instead; any
                // other hit becomes the selection.
                if(hit0.tag == "grid")if(sharevalue.pauseflag == eh)
                {
                    GameObject.Find("errmsg").guiText.text = "ポーズ中";
                    GameObject.Find("errmsg").SendMessage("changealpha");
                }
                else createojisan(hit0);
                else sharevalue.clickedobj = hit0;
            }
        }
        if(Input.GetAxis("Mouse ScrollWheel") != (float) (int) 0L)
        {
            // Zoom steps are 6 units along the view direction per scroll unit and apply only when
            // the resulting |y| stays strictly between 2 and 20.
            if(!(Mathf.Abs((((this.transform.position + (this.transform.forward * Input.GetAxis("Mouse ScrollWheel")) * (float) 6)).y)) <= (float) (int) 2L))if(!(Mathf.Abs((((this.transform.position + (this.transform.forward * Input.GetAxis("Mouse ScrollWheel")) * (float) 6)).y)) >= (float) (int) 20L))this.transform.position = (this.transform.position + (this.transform.forward * Input.GetAxis("Mouse ScrollWheel")) * (float) 6);
            // Below height 2 the move still happens, but zooming in (positive scroll) restores the
            // old height, so only horizontal motion results.
            if(!(Mathf.Abs(this.transform.position.y) >= (float) (int) 2L))
            {
                float y0 = this.transform.position.y;
                this.transform.position = (this.transform.position + (this.transform.forward * Input.GetAxis("Mouse ScrollWheel")) * (float) 6);
                if(!(Input.GetAxis("Mouse ScrollWheel") <= (float) (int) 0L))
                {
                    float fod0 = 0;
                    Vector3 vob0 = this.transform.position;
                    vob0.y = fod0 = y0;
                    this.transform.position = vob0;
                }
            }
        }
        if(Input.GetMouseButton(2))
        {
            float y1 = this.transform.position.y;
            // Pans at 0.66 units per mouse unit against the drag direction, then restores y so
            // panning never changes height.
            this.transform.position = (this.transform.position + (this.transform.up * Input.GetAxis("Mouse Y")) * -(float) 0.66);
            this.transform.position = (this.transform.position + (this.transform.right * Input.GetAxis("Mouse X")) * -(float) 0.66);
            float fod1 = 0;
            Vector3 vob1 = this.transform.position;
            vob1.y = fod1 = y1;
            this.transform.position = vob1;
            // Panning keeps x and z within -10 to 30; these checks run only while the middle
            // button is held.
            if(!(this.transform.position.x <= (float) (int) 30L))
            {
                int fod2 = 30;
                Vector3 vob2 = this.transform.position;
                vob2.x = fod2 = fod2;
                this.transform.position = vob2;
            }
            if(!(this.transform.position.x >= (float) (int) -10L))
            {
                int fod3 = -10;
                Vector3 vob3 = this.transform.position;
                vob3.x = fod3 = fod3;
                this.transform.position = vob3;
            }
            if(!(this.transform.position.z <= (float) (int) 30L))
            {
                int fod4 = 30;
                Vector3 vob4 = this.transform.position;
                vob4.z = fod4 = fod4;
                this.transform.position = vob4;
            }
            if(!(this.transform.position.z >= (float) (int) -10L))
            {
                int fod5 = -10;
                Vector3 vob5 = this.transform.position;
                vob5.z = fod5 = fod5;
                this.transform.position = vob5;
            }
        }
        if(Input.GetMouseButtonDown(1))
        {
            Ray r2 = new Ray();
            RaycastHit hit2 = new RaycastHit();
            // The orbit pivot is where the screen centre ray meets the scene, flattened to y 0.
            r2 = Camera.main.ScreenPointToRay(new Vector3((float) (Screen.width / 2), (float) (Screen.height / 2), (float) 0));
            if(Physics.Raycast(r2, out hit2, (float) (float) 100))
            {
                rpoint = hit2.point;
                rpoint.y = 0;
                distance = Vector3.Distance(this.transform.position, rpoint);
            }
            else rpoint = new Vector3((float) 999, (float) 999, (float) 999);
        }
        // Orbits 3 degrees per mouse unit around the vertical axis through the pivot.
        if(Input.GetMouseButton(1) && rpoint != new Vector3((float) 999, (float) 999, (float) 999))this.transform.RotateAround(rpoint, Vector3.up, Input.GetAxis("Mouse X") * (float) 3);
    }
    
    /// <summary>
    /// Order matters: the trial check comes before the mana check, and mana is deducted before the
    /// cell is marked taken.
    /// </summary>
    public virtual void createojisan(GameObject clicked)
    {
        bool eh = true;
        // Trial players are limited to icons 0 to 2.
        if(basicstats.trial == eh && sharevalue.clickedicon > (float) (int) 2L)
        {
            GameObject.Find("errmsg").guiText.text = "体験版では使用できません";
            GameObject.Find("errmsg").SendMessage("changealpha");
        }
        else if(!(sharevalue.playermana >= basicstats.tcost[(int) System.Math.Floor((System.Double) sharevalue.clickedicon)]))
        {
            GameObject.Find("errmsg").guiText.text = "マナが足りません";
            GameObject.Find("errmsg").SendMessage("changealpha");
        }
        else
        {
            sharevalue.playermana -= basicstats.tcost[(int) System.Math.Floor((System.Double) sharevalue.clickedicon)];
            // Layer 18 and the yoyaku material mark the cell as taken; layer 18 is not in the
            // four-stat or three-stat lists, so the cell's stats are never shown.
            clicked.renderer.material = yoyaku;
            clicked.layer = 18;
            GameObject spawn = null;
            spawn = ((GameObject) UnityEngine.Object.Instantiate(commonojisan));
            spawn.tag = "Player";
            spawn.transform.position = sharevalue.playerspawn;
            ((ojisan_stat) spawn.GetComponent(typeof(ojisan_stat))).mytargetgrid = clicked;
            ((hitpoint) spawn.GetComponent(typeof(hitpoint))).cost = basicstats.tcost[(int) System.Math.Floor((System.Double) sharevalue.clickedicon)];
            ((AudioSource) this.GetComponent(typeof(AudioSource))).Play();
            // The goal is sent after the position and target are set, so the unit's handler sees
            // them.
            spawn.SendMessage("setmygoal", clicked);
        }
    }
}
