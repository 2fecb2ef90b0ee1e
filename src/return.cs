/*
 * Refunds a unit's cost when a unit with this object's tag stays inside this trigger and has its
 * hitpoint returnflag set, then destroys that unit. On the Player side the cost is added to
 * sharevalue.playermana. Depending on the unit's layer, entries in basicstats.sstatus are reset,
 * and the view goes back to the main camera if it was following a removed unit. On the enemy side
 * the cost goes to enemymana and enemyAI.myspiritnum is updated instead. Both sides end by asking
 * menu_spirit, if present, to refresh through changeinfo.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class @return : MonoBehaviour {
	public void Start () {

	}

	public void Update () {

	}

	public void OnTriggerStay(Collider unit){
		// Because the tags must match, a side refunds only its own units. A unit whose returnflag
		// is false passes through untouched on every physics step it stays inside.
		if(unit.gameObject.tag==this.gameObject.tag&&unit.gameObject.GetComponent<hitpoint>().returnflag){
			if(this.tag=="Player"){
				sharevalue.playermana+=unit.gameObject.GetComponent<hitpoint>().cost;
					if(unit.gameObject.layer==10){
						// Undoes the regen bonus a layer-10 unit carries, one hundredth of its
						// cost.
						sharevalue.playerregen-=unit.gameObject.GetComponent<hitpoint>().cost/100f;
						// Only unit number 0 carrying a captured object runs the capture handling.
						// The captured object is destroyed at the end, along with its carrier.
						if(unit.gameObject.GetComponent<hitpoint>().unitnum==0&&unit.gameObject.GetComponent<capture>().captured!=null){
							// A captured object with the player's tag just returns to the waiting
							// status. Any other captured object also gets the waiting status and
							// is removed from enemyAI.myspiritnum.
							if(unit.gameObject.GetComponent<capture>().captured.tag==this.tag){
								basicstats.sstatus[unit.gameObject.GetComponent<capture>().captured.GetComponent<hitpoint>().unitnum]="待機中";
								// If the current camera is the one under the captured object's
								// cameracenter, that camera is about to be destroyed with it. So
								// the main camera and mainUI are turned back on, the minimap is
								// hidden and the cursor is released.
								if(sharevalue.nowcamera==unit.gameObject.GetComponent<capture>().captured.transform.FindChild("cameracenter").FindChild("Camera").gameObject){
									sharevalue.nowcamera=GameObject.Find("mainitems").transform.FindChild("Main Camera").gameObject;
									GameObject.Find("mainitems").transform.FindChild("Main Camera").gameObject.active=true;
									GameObject.Find("mainitems").transform.FindChild("mainUI").gameObject.active=true;
									GameObject.Find("mainitems").transform.FindChild("minimap").gameObject.active=false;
									Screen.lockCursor=false;
									Screen.showCursor=true;
								}
							}else{
								basicstats.sstatus[unit.gameObject.GetComponent<capture>().captured.GetComponent<hitpoint>().unitnum]="待機中";
								// Each myspiritnum entry is a list whose element 0 is a unit
								// number. object.Equals compares the boxed int against that
								// element.
								for(int n=0;n<enemyAI.myspiritnum.length;n++)if(object.Equals(unit.gameObject.GetComponent<capture>().captured.GetComponent<hitpoint>().unitnum,((IList)enemyAI.myspiritnum[n])[0]))enemyAI.myspiritnum.RemoveAt(n);
							}
							Destroy(unit.gameObject.GetComponent<capture>().captured);
						}
					}else if(unit.gameObject.layer==16){
						// A layer-16 unit that returns itself gets the waiting status. The same
						// camera restore runs if the view was on that unit.
						basicstats.sstatus[unit.gameObject.GetComponent<hitpoint>().unitnum]="待機中";
						if(sharevalue.nowcamera==unit.transform.FindChild("cameracenter").FindChild("Camera").gameObject){
									sharevalue.nowcamera=GameObject.Find("mainitems").transform.FindChild("Main Camera").gameObject;
									GameObject.Find("mainitems").transform.FindChild("Main Camera").gameObject.active=true;
									GameObject.Find("mainitems").transform.FindChild("mainUI").gameObject.active=true;
									GameObject.Find("mainitems").transform.FindChild("minimap").gameObject.active=false;
									Screen.lockCursor=false;
									Screen.showCursor=true;
								}
					}
				this.GetComponent<AudioSource>().Play();
			}else if(this.tag=="enemy"){
				sharevalue.enemymana+=unit.gameObject.GetComponent<hitpoint>().cost;
				if(unit.gameObject.layer==10){
					sharevalue.enemyregen-=unit.gameObject.GetComponent<hitpoint>().cost/100f;
					if(unit.gameObject.GetComponent<hitpoint>().unitnum==0&&unit.gameObject.GetComponent<capture>().captured!=null){
						// On the enemy side, a captured object with the other tag is given the
						// hostile status string. It is then added to myspiritnum as {unitnum, 0}.
						if(unit.gameObject.GetComponent<capture>().captured.tag!=this.tag){
							basicstats.sstatus[unit.gameObject.GetComponent<capture>().captured.GetComponent<hitpoint>().unitnum]="敵対中";
							enemyAI.myspiritnum.Add(new int[]{unit.gameObject.GetComponent<capture>().captured.GetComponent<hitpoint>().unitnum,0});
							if(sharevalue.nowcamera==unit.gameObject.GetComponent<capture>().captured.transform.FindChild("cameracenter").FindChild("Camera").gameObject){
								sharevalue.nowcamera=GameObject.Find("mainitems").transform.FindChild("Main Camera").gameObject;
								GameObject.Find("mainitems").transform.FindChild("Main Camera").gameObject.active=true;
								GameObject.Find("mainitems").transform.FindChild("mainUI").gameObject.active=true;
								GameObject.Find("mainitems").transform.FindChild("minimap").gameObject.active=false;
								Screen.lockCursor=false;
								Screen.showCursor=true;
							}
						}else{
							// If the captured object already carries the enemy tag, element 1 of
							// its myspiritnum entry is set back to 0.
							for(int n=0;n<enemyAI.myspiritnum.length;n++)if(object.Equals(unit.gameObject.GetComponent<capture>().captured.GetComponent<hitpoint>().unitnum,((IList)enemyAI.myspiritnum[n])[0]))((IList)enemyAI.myspiritnum[n])[1]=0;
						}
						Destroy(unit.gameObject.GetComponent<capture>().captured);
					}
				}else if(unit.gameObject.layer==16){
					for(int n=0;n<enemyAI.myspiritnum.length;n++)if(object.Equals(unit.gameObject.GetComponent<hitpoint>().unitnum,((IList)enemyAI.myspiritnum[n])[0]))((IList)enemyAI.myspiritnum[n])[1]=0;
				}
			}
			// The refresh message is sent only when a menu_spirit object exists at this moment.
			if(GameObject.Find("menu_spirit")!=null)GameObject.Find("menu_spirit").SendMessage("changeinfo");
			Destroy(unit.gameObject);
		}
	}
}
