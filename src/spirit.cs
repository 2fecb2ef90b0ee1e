/*
 * Gives a ranged unit its attack. This trigger chooses a target with the opposing tag, and Update
 * turns the parent toward it. Each time cooldown reaches 100, Update spawns a copy of shootbullet
 * carrying the parent's attack and towerdamage. The Animator idle flag and the moveng and moveok
 * messages keep the parent standing while it holds a target, then let it move once the target is
 * cleared.
 */
using UnityEngine;

[System.Serializable]
public class spirit : MonoBehaviour {

	public GameObject target;
	public float cooldown;
	public float attackspeed;
	public GameObject shootbullet;
	public Animator myanime;

	public void Start () {
		myanime=transform.parent.GetComponent<Animator>();
		// Starting at 100 means the first shot fires on the first frame that has a target.
		cooldown=100;
	}

	public void Update () {
		if(cooldown<100)cooldown+=attackspeed*Time.deltaTime;
		if (target!=null){
	    	transform.parent.SendMessage("moveng");
	    	transform.parent.transform.LookAt(target.transform);
	    	Quaternion rot=transform.parent.transform.rotation;
	    	rot.x=0;
	    	transform.parent.transform.rotation=rot;
	    	rot=transform.parent.transform.rotation;
	    	rot.z=0;
	    	transform.parent.transform.rotation=rot;
			
			if(cooldown>=100){
				// Resetting before the bullet is built makes the next shot wait for a full 100
				// points of cooldown.
				cooldown=0;
				//定義
				GameObject newbullet=null;
				newbullet = (GameObject)Instantiate(shootbullet);
				// Bullets fired by enemy-tagged units get attach set to true.
				if(transform.parent.gameObject.tag=="enemy")newbullet.GetComponent<bullet_spirit>().attach=true;
				newbullet.GetComponent<bullet_spirit>().damage=transform.parent.gameObject.GetComponent<hitpoint>().attack;
				newbullet.GetComponent<bullet_spirit>().t_damage=transform.parent.gameObject.GetComponent<hitpoint>().towerdamage;
				newbullet.transform.position=transform.parent.transform.position;
				Vector3 pos=newbullet.transform.position;
				// Bullets spawn at a fixed height of 1.04, whatever the parent's height.
				pos.y=1.04f;
				newbullet.transform.position=pos;
				
				newbullet.transform.LookAt(target.transform);
				// Flattening x and z keeps the bullet flying level toward the target.
				Quaternion brot=newbullet.transform.rotation;
				brot.x=0;
				newbullet.transform.rotation=brot;
				brot=newbullet.transform.rotation;
				brot.z=0;
				newbullet.transform.rotation=brot;
				
				// Moving the bullet 0.25 forward places it just in front of the shooter.
				newbullet.transform.position=newbullet.transform.position + newbullet.transform.forward*0.25f;
				this.GetComponent<AudioSource>().Play();
			}else myanime.SetBool("idle",true);
	    		
	    		
			
			// Once the target's am falls below 1, the target is dropped, the idle flag is cleared
			// and movement resumes.
			if(target.GetComponent<hitpoint>().am<1){
				target=null;
				myanime.SetBool("idle",false);
				transform.parent.SendMessage("moveok");
			}  
		   	
		}
	}

	public void OnTriggerStay(Collider obj) {
		if(target==null){
			if(transform.parent.gameObject.tag=="Player"&&obj.gameObject.tag=="enemy"){
				// Both sides accept targets on layers 10, 16, 11 and 19.
				if(obj.gameObject.layer==10||obj.gameObject.layer==16||obj.gameObject.layer==11||obj.gameObject.layer==19){
					target=obj.gameObject;
					myanime.SetBool("idle",true);
					myanime.CrossFade("attack",0.005f);
				}	
			}else if(transform.parent.gameObject.tag=="enemy"&&obj.gameObject.tag=="Player"){
				if(obj.gameObject.layer==10||obj.gameObject.layer==16||obj.gameObject.layer==11||obj.gameObject.layer==19){
					target=obj.gameObject;
					myanime.SetBool("idle",true);
					myanime.CrossFade("attack",0.005f);
				}
			}
		}else if(target.layer==11||target.layer==19){
			if(transform.parent.gameObject.tag=="Player"&&obj.gameObject.tag=="enemy"){
				if(obj.gameObject.layer==10||obj.gameObject.layer==16){
					target=obj.gameObject;
					myanime.SetBool("idle",true);
					myanime.CrossFade("attack",0.005f);
				}	
			}else if(transform.parent.gameObject.tag=="enemy"&&obj.gameObject.tag=="Player"){
				if(obj.gameObject.layer==10||obj.gameObject.layer==16){
					target=obj.gameObject;
					myanime.SetBool("idle",true);
					myanime.CrossFade("attack",0.005f);
				}
			}
		}
	}
	public void OnTriggerExit(Collider obj) {
		 if(obj.gameObject==target){
			 target=null;
			 myanime.SetBool("idle",false);
			 myanime.CrossFade("run",0.3f);
			 transform.parent.SendMessage("moveok");
		 }
	}
}
