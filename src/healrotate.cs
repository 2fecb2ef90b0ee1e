//回復ポットとそのカメラの挙動
using System;
using UnityEngine;

[Serializable]

public class healrotate : MonoBehaviour
{
	/// <summary>
	/// Zoom position of the pot camera. It starts at 5 and the scroll clamp keeps it between 1 and
	/// 6.
	/// </summary>
	public float  zoomlevel ;
	public GameObject  mycamera ;
	public Animator  myanime ;
	/// <summary>
	/// Seconds gathered toward the next point of regeneration. It runs faster as the healed unit's
	/// mood value rises.
	/// </summary>
	public float  mytime ;
	/// <summary>
	/// Time since the last random voice line. A gauge fill sets it to -3, so the next voice waits
	/// about four seconds.
	/// </summary>
	public float  sndtime ;
	public AudioClip[]  myvoice ;
	public AudioClip[]  myxtc ;
	public AudioSource  myaudio ;
	public healrotate ()
	{
		// The sizes match the Random.Range(0, 7) and Random.Range(0, 3) picks used when a clip is
		// chosen.
		myvoice = new AudioClip[7];
		myxtc = new AudioClip[3];
	}
	
	public virtual void  Start ()
	{
		zoomlevel = 5;
		mycamera = transform.FindChild("healcamera").gameObject;
		mytime = 0;
		sndtime = 0;
		myaudio = (AudioSource) GetComponent(typeof(AudioSource));
	}
	
	public virtual void  Update ()
	{
		//霊体の表記(menu_spirit)があれば更新
		if (GameObject.Find("menu_spirit") != null) {
			GameObject.Find("menu_spirit").SendMessage("changeinfo");
		}
		
		//カメラ移動と回転（ポットのカメラの時のみ）
		if (sharevalue.nowcamera == mycamera) {
			sndtime += Time.deltaTime;
			// Plays one of the seven voice clips about once a second while this pot camera is
			// active.
			if (sndtime > 1) {
				int  k ;
				k = UnityEngine.Random.Range(0, 7);
				myaudio.clip = myvoice[k];
				myaudio.Play();
				sndtime = 0;
			}
			float  move ;
			if (Input.GetAxis("Mouse ScrollWheel") != 0) {
				move = Input.GetAxis("Mouse ScrollWheel") * 10;
				// Clamps the step so zoomlevel stays within 1 to 6. For example, at 5.5 a scroll
				// step of +1 becomes +0.5.
				if ((move + zoomlevel < 1)) {
					move = 1 - zoomlevel;
				} else if ((move + zoomlevel > 6)) {
					move = 6 - zoomlevel;
				}
				zoomlevel = zoomlevel + move;
				// The camera moves 0.2 units along the pot's forward direction for each unit of
				// zoom.
				mycamera.transform.position = mycamera.transform.position + transform.forward * move * 0.2f;
			}
			Vector3  angles ;
			angles = transform.eulerAngles;
			// Mouse X turns the pot around the y axis and Mouse Y tilts it around the x axis, at 8
			// degrees per axis unit.
			angles.y = transform.eulerAngles.y + Input.GetAxis("Mouse X") * 8;
			transform.eulerAngles = angles;
			angles = transform.eulerAngles;
			angles.x = transform.eulerAngles.x - Input.GetAxis("Mouse Y") * 8;
			transform.eulerAngles = angles;
		}
		
		//リジェネ
		mytime += Time.deltaTime * (1 + basicstats.slove [sharevalue.healflag]);
		if (mytime >= 1) {
			((hitpoint) basicstats.sfield [sharevalue.healflag].GetComponent(typeof(hitpoint))).am += 1;
			mytime = 0;
		}
		
		//マナ減少
		sharevalue.playermana -= Time.deltaTime;
		
		//最大HP以上だったら切る
		if (((hitpoint) basicstats.sfield [sharevalue.healflag].GetComponent(typeof(hitpoint))).am > basicstats.smaxhp [sharevalue.healflag] + basicstats.ihp [basicstats.sitem1 [sharevalue.healflag]] + basicstats.ihp [basicstats.sitem2 [sharevalue.healflag]] + basicstats.ihp [basicstats.sitem3 [sharevalue.healflag]] + basicstats.ihp [basicstats.sitem4 [sharevalue.healflag]]) {
			((hitpoint) basicstats.sfield [sharevalue.healflag].GetComponent(typeof(hitpoint))).am = basicstats.smaxhp [sharevalue.healflag] + basicstats.ihp [basicstats.sitem1 [sharevalue.healflag]] + basicstats.ihp [basicstats.sitem2 [sharevalue.healflag]] + basicstats.ihp [basicstats.sitem3 [sharevalue.healflag]] + basicstats.ihp [basicstats.sitem4 [sharevalue.healflag]];
		}
		
		//ご機嫌ゲージ上昇
		basicstats.slove [sharevalue.healflag] = basicstats.slove [sharevalue.healflag] + Time.deltaTime / 20;
		
		//ご機嫌ゲージが完成した
		if (basicstats.slove [sharevalue.healflag] - basicstats.slovemin [sharevalue.healflag] >= 1) {
			// Raising slovemin by one means the next burst needs one more full point of mood,
			// which takes about 20 seconds at the deltaTime/20 rate.
			basicstats.slovemin [sharevalue.healflag] = basicstats.slovemin [sharevalue.healflag] + 1;
			
			int  k ;
			k = UnityEngine.Random.Range(0, 3);
			myaudio.clip = myxtc[k];
			myaudio.Play();
			sndtime = - 3;
			int  i ;
			// The pose stored last time chooses the crossfade target, reduced mod 3 to one of
			// three clips.
			i = myanime.GetInteger("nextpose") % 3;
			if (i == 0) {
				myanime.CrossFade("g1c.vmd0", 0.01F);
			} else if (i == 1) {
				myanime.CrossFade("g3c.vmd", 0.01F);
			} else if (i == 2) {
				myanime.CrossFade("g4c.vmd", 0.01F);
			}
			
			//モーション選定
			int  motionnum ;
			motionnum = 6;
			// Random.value can return 1.0, which gives 6, so the loop retries until the result is
			// in 0 to 5.
			while (motionnum == 6) {
				motionnum = (int) (UnityEngine.Random.value * 6);
			}
			myanime.SetInteger("nextpose", motionnum);
		}
		
		//Escキーで回復ポットから脱出
		if (Input.GetKeyDown("escape")) {
			// Escape turns the main camera and main UI on and the minimap and this pot camera off.
			// It also points sharevalue.nowcamera back at the main camera, so the camera-only
			// branch above stops running.
			GameObject.Find("mainitems").transform.FindChild("Main Camera").gameObject.active = true;
			GameObject.Find("mainitems").transform.FindChild("mainUI").gameObject.active = true;
			GameObject.Find("mainitems").transform.FindChild("minimap").gameObject.active = false;
			sharevalue.nowcamera = GameObject.Find("mainitems").transform.FindChild("Main Camera").gameObject;
			mycamera.active = false;
		}
	}
	
	public virtual void  Main ()
	{
	}
}
