/*
 * Steers the parent toward a nearby opponent. A target with the opposing tag found in this trigger
 * is passed to the parent through setmygoal. When that target leaves range or its am drops below
 * 1, the goal falls back to the opposing side's manastone object.
 */
using UnityEngine;

[System.Serializable]
public class search : MonoBehaviour {

	public GameObject target;

	public void Start () {

	}

	public void Update () {
		// An am below 1 counts as dead. The goal is reset only once, because target is cleared
		// here.
		if(target!=null&&target.GetComponent<hitpoint>().am<1){
		target=null;
		if(transform.parent.gameObject.tag=="Player")transform.parent.gameObject.SendMessage("setmygoal",GameObject.Find("enemy_manastone"));
		 else if(transform.parent.gameObject.tag=="enemy")transform.parent.gameObject.SendMessage("setmygoal",GameObject.Find("player_manastone"));
		}
	}
	public void OnTriggerStay(Collider obj) {
		if(target==null){
			if(transform.parent.gameObject.tag=="Player"&&obj.gameObject.tag=="enemy"){
				// Unlike robo, this script accepts layer 11 on both sides with no towerattack
				// check.
				if(obj.gameObject.layer==10||obj.gameObject.layer==16||obj.gameObject.layer==11||obj.gameObject.layer==19){
					target=obj.gameObject;
					transform.parent.gameObject.SendMessage("setmygoal",target);
				}	
			}else if(transform.parent.gameObject.tag=="enemy"&&obj.gameObject.tag=="Player"){
				if(obj.gameObject.layer==10||obj.gameObject.layer==16||obj.gameObject.layer==11||obj.gameObject.layer==19){
					target=obj.gameObject;
					transform.parent.gameObject.SendMessage("setmygoal",target);
				}
			}
		}else if(target.layer==11||target.layer==19){
			if(transform.parent.gameObject.tag=="Player"&&obj.gameObject.tag=="enemy"){
				if(obj.gameObject.layer==10||obj.gameObject.layer==16){
					target=obj.gameObject;
					transform.parent.gameObject.SendMessage("setmygoal",target);
				}	
			}else if(transform.parent.gameObject.tag=="enemy"&&obj.gameObject.tag=="Player"){
				if(obj.gameObject.layer==10||obj.gameObject.layer==16){
					target=obj.gameObject;
					transform.parent.gameObject.SendMessage("setmygoal",target);
				}
			}
		}
	}
	public void OnTriggerExit(Collider obj) {
		 if(obj.gameObject==target){
			 target=null;
			 if(transform.parent.gameObject.tag=="Player")transform.parent.gameObject.SendMessage("setmygoal",GameObject.Find("enemy_manastone"));
		 else if(transform.parent.gameObject.tag=="enemy")transform.parent.gameObject.SendMessage("setmygoal",GameObject.Find("player_manastone"));
		 }
	}
}
