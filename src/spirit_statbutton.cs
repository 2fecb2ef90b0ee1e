/*
 * Spends one upgrade point on the spirit at sharevalue.clickedicon, with the stat chosen by this
 * button's name. hp_up adds 30 max hp, attack_up adds 3 damage and as_up adds 1 attack speed. The
 * parent is then sent changeinfo.
 */
using UnityEngine;

[System.Serializable]
public class spirit_statbutton : MonoBehaviour {

	public void Start () {

	}
	public void Update () {

	}
	public void spirit_upgrade(){
		string buttonname = this.name;
		if(buttonname=="hp_up"){
			basicstats.supgrade[sharevalue.clickedicon]=basicstats.supgrade[sharevalue.clickedicon]-1;
			basicstats.smaxhp[sharevalue.clickedicon]=basicstats.smaxhp[sharevalue.clickedicon]+30;
		}else if(buttonname=="attack_up"){
			basicstats.supgrade[sharevalue.clickedicon]=basicstats.supgrade[sharevalue.clickedicon]-1;
			basicstats.sdamage_u[sharevalue.clickedicon]=basicstats.sdamage_u[sharevalue.clickedicon]+3;
		}else if(buttonname=="as_up"){
			basicstats.supgrade[sharevalue.clickedicon]=basicstats.supgrade[sharevalue.clickedicon]-1;
			basicstats.sattackspeed[sharevalue.clickedicon]=basicstats.sattackspeed[sharevalue.clickedicon]+1;
		}else Debug.Log("error");
		// This runs even for an unrecognised name, which only logs and spends nothing.
		transform.parent.gameObject.SendMessage("changeinfo");
	}
}
