/*
 * Drives a top-down camera and click selection each frame. A left click raycasts into the scene.
 * Hitting a grid cell spawns a unit there through createojisan, which spends mana. Hitting
 * anything else makes that object the selection in the shared sharevalue state, and its stats are
 * then written into three UILabels every frame. The scroll wheel, middle button and right button
 * zoom, pan and orbit the object this component sits on, within fixed height and area bounds.
 */
using System;
using UnityEngine;

[Serializable]
public class click : MonoBehaviour
{
    public GameObject commonojisan;
    public Material yoyaku;
    public Vector3 rpoint;
    public GameObject floor;
    public float distance;
    
    public virtual void Start()
    {
        // Makes game time advance exactly 1/60 s per rendered frame, whatever the real frame rate.
        Time.captureFramerate = 60;
        floor = GameObject.Find("floor");
    }
    
    public virtual void Update()
    {
        if(sharevalue.clickedobj != null)
        {
            UILabel nametext = (UILabel) GameObject.Find("targetname").GetComponent("UILabel");
            UILabel stattext = (UILabel) GameObject.Find("targetstats").GetComponent("UILabel");
            UILabel titletext = (UILabel) GameObject.Find("targetstatstitle").GetComponent("UILabel");
            // Every hit area is hidden first, so only the selected object's own hitarea child, if
            // it has one, is left visible.
            foreach (GameObject hitarea in GameObject.FindGameObjectsWithTag("hitarea"))
                hitarea.renderer.enabled = false;
            if(sharevalue.clickedobj.transform.FindChild("hitarea") != null)sharevalue.clickedobj.transform.FindChild("hitarea").renderer.enabled = true;
            // Layers 10, 15, 16 and 17 show four stats including move, and layer 11 shows three.
            // Any other layer drops the selection and blanks all three labels.
            switch(sharevalue.clickedobj.layer){
                case 10:
                case 16:
                case 17:
                case 15:
                    nametext.text = ((hitpoint) sharevalue.clickedobj.gameObject.GetComponent(typeof(hitpoint))).unitname;
                    // The values are joined with blank lines so they sit row for row beside the
                    // titles in titletext.
                    stattext.text = ((hitpoint) sharevalue.clickedobj.gameObject.GetComponent(typeof(hitpoint))).am + "\n\n" + ((hitpoint) sharevalue.clickedobj.gameObject.GetComponent(typeof(hitpoint))).attack + "\n\n" + ((hitpoint) sharevalue.clickedobj.gameObject.GetComponent(typeof(hitpoint))).aspeed + "\n\n" + ((hitpoint) sharevalue.clickedobj.gameObject.GetComponent(typeof(hitpoint))).move;
                    titletext.text = "HP\n\n攻撃力\n\n攻撃速度\n\n移動速度";
                    break;
                default:
                    if(sharevalue.clickedobj.layer == 11)
                    {
                        nametext.text = ((hitpoint) sharevalue.clickedobj.gameObject.GetComponent(typeof(hitpoint))).unitname;
                        stattext.text = ((hitpoint) sharevalue.clickedobj.gameObject.GetComponent(typeof(hitpoint))).am + "\n\n" + ((hitpoint) sharevalue.clickedobj.gameObject.GetComponent(typeof(hitpoint))).attack + "\n\n" + ((hitpoint) sharevalue.clickedobj.gameObject.GetComponent(typeof(hitpoint))).aspeed;
                        titletext.text = "HP\n\n攻撃力\n\n攻撃速度";
                    }
                    else
                    {
                        sharevalue.clickedobj = null;
                        nametext.text = string.Empty;
                        stattext.text = string.Empty;
                        titletext.text = string.Empty;
                    }
                    break;
            }
        }
        if(Input.GetMouseButtonDown(0))
        {
            Ray r = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            int layers;
            // On tab "t" the ray hits only layers in mask 288. Otherwise the bitwise complement
            // makes it hit every layer except those in mask 768.
            if(((sharevalue.clickedtab == "t")))
            {
                layers = 288;
            }
            else
            {
                layers = 768;
                layers = ~layers;
            }
            if(Physics.Raycast(r, out hit, 100, layers))
            {
                GameObject hitobj = hit.collider.gameObject;
                // The dangling else pairs with the tag test. A grid hit either shows the pause
                // message or spawns a unit, and any other hit becomes the selection.
                if(hitobj.tag == "grid")if(sharevalue.pauseflag)
                {
                    GameObject.Find("errmsg").guiText.text = "ポーズ中";
                    GameObject.Find("errmsg").SendMessage("changealpha");
                }
                else createojisan(hitobj);
                else sharevalue.clickedobj = hitobj;
            }
        }
        if(Input.GetAxis("Mouse ScrollWheel") != 0)
        {
            // Zooms along the view direction by wheel value times 6, but only if the new absolute
            // height stays strictly between 2 and 20. For example, a wheel value of 0.1 moves the
            // camera 0.6 units.
            if(!(Mathf.Abs((((this.transform.position + (this.transform.forward * Input.GetAxis("Mouse ScrollWheel")) * 6)).y)) <= 2))if(!(Mathf.Abs((((this.transform.position + (this.transform.forward * Input.GetAxis("Mouse ScrollWheel")) * 6)).y)) >= 20))this.transform.position = (this.transform.position + (this.transform.forward * Input.GetAxis("Mouse ScrollWheel")) * 6);
            // When the absolute height is under 2, the step is taken without the bounds check. A
            // forward scroll then restores the old y, so the camera moves level, while a backward
            // scroll may lift it.
            if(!(Mathf.Abs(this.transform.position.y) >= 2))
            {
                float y0 = this.transform.position.y;
                this.transform.position = (this.transform.position + (this.transform.forward * Input.GetAxis("Mouse ScrollWheel")) * 6);
                if(!(Input.GetAxis("Mouse ScrollWheel") <= 0))
                {
                    Vector3 position = this.transform.position;
                    position.y = y0;
                    this.transform.position = position;
                }
            }
        }
        if(Input.GetMouseButton(2))
        {
            float y1 = this.transform.position.y;
            // Pans opposite to mouse motion at 0.66 per axis unit with the height kept unchanged,
            // then clamps x and z to the range -10 to 30.
            this.transform.position = (this.transform.position + (this.transform.up * Input.GetAxis("Mouse Y")) * -0.66f);
            this.transform.position = (this.transform.position + (this.transform.right * Input.GetAxis("Mouse X")) * -0.66f);
            Vector3 position = this.transform.position;
            position.y = y1;
            this.transform.position = position;
            if(!(this.transform.position.x <= 30))
            {
                Vector3 clamped = this.transform.position;
                clamped.x = 30;
                this.transform.position = clamped;
            }
            if(!(this.transform.position.x >= -10))
            {
                Vector3 clamped = this.transform.position;
                clamped.x = -10;
                this.transform.position = clamped;
            }
            if(!(this.transform.position.z <= 30))
            {
                Vector3 clamped = this.transform.position;
                clamped.z = 30;
                this.transform.position = clamped;
            }
            if(!(this.transform.position.z >= -10))
            {
                Vector3 clamped = this.transform.position;
                clamped.z = -10;
                this.transform.position = clamped;
            }
        }
        if(Input.GetMouseButtonDown(1))
        {
            // The pivot is where the screen-centre ray hits, flattened to y 0. A miss stores the
            // sentinel 999,999,999, which blocks orbiting until the next right click.
            Ray r = Camera.main.ScreenPointToRay(new Vector3(Screen.width / 2, Screen.height / 2, 0));
            RaycastHit hit;
            if(Physics.Raycast(r, out hit, 100))
            {
                rpoint = hit.point;
                rpoint.y = 0;
                distance = Vector3.Distance(this.transform.position, rpoint);
            }
            else rpoint = new Vector3(999, 999, 999);
        }
        // Orbits around the vertical axis through the pivot, 3 degrees per Mouse X unit.
        if(Input.GetMouseButton(1) && rpoint != new Vector3(999, 999, 999))this.transform.RotateAround(rpoint, Vector3.up, Input.GetAxis("Mouse X") * 3);
    }
    
    /// <summary>
    /// Spawns a unit that heads to the clicked grid cell. Trial builds refuse icon indices above 2,
    /// and too little mana refuses any icon, each with a message. Otherwise the cost is paid, the
    /// cell gets the yoyaku material and layer 18, and a copy of commonojisan tagged Player starts
    /// at playerspawn.
    /// </summary>
    public virtual void createojisan(GameObject clicked)
    {
        bool eh = true;
        if(basicstats.trial == eh && sharevalue.clickedicon > (float) (int) 2L)
        {
            GameObject.Find("errmsg").guiText.text = "体験版では使用できません";
            GameObject.Find("errmsg").SendMessage("changealpha");
        }
        else if(!(sharevalue.playermana >= basicstats.tcost[sharevalue.clickedicon]))
        {
            GameObject.Find("errmsg").guiText.text = "マナが足りません";
            GameObject.Find("errmsg").SendMessage("changealpha");
        }
        else
        {
            sharevalue.playermana -= basicstats.tcost[sharevalue.clickedicon];
            clicked.renderer.material = yoyaku;
            clicked.layer = 18;
            GameObject spawn = (GameObject) Instantiate(commonojisan);
            spawn.tag = "Player";
            spawn.transform.position = sharevalue.playerspawn;
            ((ojisan_stat) spawn.GetComponent(typeof(ojisan_stat))).mytargetgrid = clicked;
            ((hitpoint) spawn.GetComponent(typeof(hitpoint))).cost = basicstats.tcost[sharevalue.clickedicon];
            ((AudioSource) this.GetComponent(typeof(AudioSource))).Play();
            // The target grid and cost are set on the new unit before setmygoal is sent to it.
            spawn.SendMessage("setmygoal", clicked);
        }
    }
}
