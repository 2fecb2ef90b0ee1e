/*
 * Gives a melee unit its attack behaviour. This child's trigger picks a target with the opposing
 * tag. Update then turns the parent toward the target and strikes whenever cooldown reaches 100.
 * Clearing the target sends moveok to the parent so it moves again. Animations on the sibling char
 * object are cross-faded through GoAnim.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class robo : MonoBehaviour {
	public GameObject target;
	public float cooldown;
	public float attackspeed;
	public Animation myanime;
	public string run;
	public string idle;
	public string attack;
	public void Start () {
		myanime=transform.parent.transform.FindChild("char").GetComponent<Animation>();
		run="loop_run_funny";
		idle="loop_idle";
		attack="punch_hi_left";
		// Starting the cooldown at 100 lets the first hit land as soon as a target is found.
		cooldown=100;
		transform.parent.transform.FindChild("char").animation[attack].speed=3;
	}

	public void Update () {
		// Cooldown rises by attackspeed per second. For example, attackspeed 50 refills it from 0
		// to 100 in two seconds.
		if(cooldown<100)cooldown+=attackspeed*Time.deltaTime;
		if (target!=null){
	    	transform.parent.SendMessage("moveng");
	    	transform.parent.transform.LookAt(target.transform);
	    	// Zeroing the quaternion's x and z parts after LookAt keeps the unit upright when the
	    	// target sits higher or lower.
	    	Quaternion rot=transform.parent.transform.rotation;
	    	rot.x=0;
	    	transform.parent.transform.rotation=rot;
	    	rot=transform.parent.transform.rotation;
	    	rot.z=0;
	    	transform.parent.transform.rotation=rot;
	    	
	    	if(cooldown>=100){
	    		GoAnim(attack);
	    		// Damage is taken straight from the target's am, using the parent's hitpoint
	    		// attack.
	    		target.GetComponent<hitpoint>().am-=transform.parent.GetComponent<hitpoint>().attack;
	    		this.GetComponent<AudioSource>().Play();
	    		cooldown=0;
	    	}
	    		

			if(target.GetComponent<hitpoint>().am<1){
				target=null;
				transform.parent.SendMessage("moveok");
				// If the punch is still playing, waitandrun delays the run cross-fade by 0.3
				// seconds so the punch is not cut short.
				if(myanime.IsPlaying(attack))StartCoroutine(waitandrun());
				else myanime.CrossFade(run,0.2f);
				
					}
		}
	}

	public void OnTriggerStay(Collider obj) {
		if(target==null){
			if(transform.parent.gameObject.tag=="Player"&&obj.gameObject.tag=="enemy"){
				// Player units target layers 10, 16 and 19, and layer 11 only when the parent's
				// towerattack is set. Enemy units target only layers 10 and 16.
				if(obj.gameObject.layer==10||obj.gameObject.layer==16||(obj.gameObject.layer==11&&transform.parent.gameObject.GetComponent<hitpoint>().towerattack)||obj.gameObject.layer==19){
					target=obj.gameObject;
					GoAnim(idle);
				}	
			}else if(transform.parent.gameObject.tag=="enemy"&&obj.gameObject.tag=="Player"){
				if(obj.gameObject.layer==10||obj.gameObject.layer==16){
					target=obj.gameObject;
					GoAnim(idle);
				}
			}
		}else if(target.layer==11||target.layer==19){
			if(transform.parent.gameObject.tag=="Player"&&obj.gameObject.tag=="enemy"){
				if(obj.gameObject.layer==10||obj.gameObject.layer==16){
					target=obj.gameObject;
					GoAnim(idle);
				}	
			}else if(transform.parent.gameObject.tag=="enemy"&&obj.gameObject.tag=="Player"){
				if(obj.gameObject.layer==10||obj.gameObject.layer==16){
					target=obj.gameObject;
					GoAnim(idle);
				}
			}
		}
	}
	public void OnTriggerExit(Collider obj) {
		 if(obj.gameObject==target){
			 target=null;
			 GoAnim(run);
			 transform.parent.SendMessage("moveok");
		 }
	}
	public void GoAnim(string nme){
		myanime.CrossFade(nme,0.1f);
	}
	public IEnumerator waitandrun(){
		yield return new WaitForSeconds(0.3f);
		myanime.CrossFade(run,0.2f);
	}
}
