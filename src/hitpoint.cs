//ユニットや要塞のHP、攻撃の判定
using System;
using UnityEngine;
using System.Collections;

[Serializable]

public class hitpoint : MonoBehaviour
{
	/// <summary>
	/// Current HP. Trigger hits here lower it, and once it drops below 1 Update runs the death
	/// handling for this object's layer.
	/// </summary>
	public int  am ;
	public int  attack ;
	public int  towerdamage ;
	public int  aspeed ;
	public float  move ;
	public string  unitname ;
	public int  cost ;
	public int  unitnum ;
	public bool  returnflag ;
	public bool  towerattack ;
	public GameObject  bakuhatu ;
	public GameObject  grid ;
	/// <summary>
	/// Cooldown for blizzard damage. A hit only lands when this has fallen to 0 or below.
	/// </summary>
	public float  waittime ;
	public AudioSource  ggsound ;
	public AudioClip  ggclip ;
	public AudioClip  bakuhatuon ;
	public hitpoint ()
	{
	}
	
	public virtual void  Start ()
	{
		waittime = 0;
		// Shared audio source on the scripts object, used for the end-of-match sound.
		ggsound = (AudioSource) GameObject.Find("scripts").GetComponent(typeof(AudioSource));
	}
	
	public virtual void  Update ()
	{
		//ブリザードの間隔
		if (waittime > 0) {
			waittime -= Time.deltaTime;
		}
		
		//霊体のHPを記録
		if (basicstats.sfield [unitnum] == gameObject) {
			// Copies HP into basicstats.shp only for the object registered as the field instance
			// of its unit number. The value is clamped at 0, so the stored HP is never negative.
			basicstats.shp [unitnum] = am > 0 ? am : 0;
		}
		
		//HPが尽きた
		if (am < 1) {
			// Update keeps running while am stays below 1, so the ggflag check makes layer 19
			// objects start gameover only once.
			if (gameObject.layer == 19 && !sharevalue.ggflag) {
				sharevalue.ggflag = true;
				StartCoroutine(gameover(tag));
			} else if (gameObject.layer == 16) {
				//霊体は倒れて回収を待つ
				gameObject.layer = 17;
				// The layer change just above stops this branch from running again, so the object
				// is added to deadgirl only once.
				sharevalue.deadgirl.Add(gameObject);
				SendMessage("moveng");
				transform.FindChild("hitarea").gameObject.active = false;
				transform.FindChild("sercharea").gameObject.active = false;
			} else if (gameObject.layer == 10 || gameObject.layer == 11) {
				// Layer 10 becomes 15 and layer 11 becomes 20, which leaves the death branch and
				// starts the shrink coroutine only once.
				gameObject.layer = gameObject.layer == 10 ? 15 : 20;
				StartCoroutine(eraseobj());
			}
		}
	}
	
	public virtual void  OnTriggerEnter ( Collider flame  )
	{
		//爆裂弾によるダメージ
		// An exploding bullet (tag "b5") costs 50 HP. It only hits layers 10 and 16, and only when
		// its attach flag matches the opposite side: false hits enemies, true hits players.
		if (((flame.tag == "b5") && ((gameObject.layer == 10) || (gameObject.layer == 16)) && ((tag == "enemy" && (((bullet) flame.gameObject.GetComponent(typeof(bullet))).attach == false)) || (tag == "Player" && (((bullet) flame.gameObject.GetComponent(typeof(bullet))).attach == true))))) {
			am -= 50;
		}
	}
	
	public virtual void  OnTriggerStay ( Collider flame  )
	{
		//指向性ダメージ（ブリザード）
		// A blizzard hit (tag "b3") costs 2 HP. It applies at most once every 0.1 s through
		// waittime, using the same side rule as b5.
		if (((flame.tag == "b3") && (waittime <= 0) && ((gameObject.layer == 10) || (gameObject.layer == 16)) && ((tag == "enemy" && (((bullet_b3_frame) flame.gameObject.GetComponent(typeof(bullet_b3_frame))).attach == false)) || (tag == "Player" && (((bullet_b3_frame) flame.gameObject.GetComponent(typeof(bullet_b3_frame))).attach == true))))) {
			am -= 2;
			waittime = 0.1F;
		}
	}
	
	public virtual IEnumerator eraseobj ()
	{
		//オブジェクトが消滅するモーション
		float  i = 1;
		while (i > 0) {
			// Scale is multiplied by a falling factor every frame, so the shrinking compounds and
			// the object gets small quickly before Destroy.
			gameObject.transform.localScale = gameObject.transform.localScale * i;
			i -= Time.deltaTime;
			yield return null;
		}
		Destroy(gameObject);
	}
	
	public virtual IEnumerator gameover ( string  side  )
	{
		//味方の動き・攻撃を止める
		GameObject[]  players ;
		// Freezes every Player-tagged object. Layers 10 and 16 get moveng and an attackspeed of 0
		// on their hitarea child, while layer 11 only gets an attackspeed of 0.
		players = GameObject.FindGameObjectsWithTag("Player");
		foreach (GameObject player in players) {
			int  layer = player.layer;
			if (layer == 10) {
				player.SendMessage("moveng");
				if (player.transform.FindChild("hitarea") != null) {
					// A layer 10 hitarea carries either a unit or a robo component, and robo is
					// used when unit is absent.
					if (player.transform.FindChild("hitarea").GetComponent(typeof(unit)) != null) {
						((unit) player.transform.FindChild("hitarea").GetComponent(typeof(unit))).attackspeed = 0;
					} else {
						((robo) player.transform.FindChild("hitarea").GetComponent(typeof(robo))).attackspeed = 0;
					}
				}
			} else if (layer == 16) {
				player.SendMessage("moveng");
				((spirit) player.transform.FindChild("hitarea").GetComponent(typeof(spirit))).attackspeed = 0;
			} else if (layer == 11) {
				((tower) player.transform.FindChild("hitarea").GetComponent(typeof(tower))).attackspeed = 0;
			}
		}
		
		//敵の動き・攻撃を止める
		GameObject[]  enemys ;
		// Applies the same freeze to every enemy-tagged object.
		enemys = GameObject.FindGameObjectsWithTag("enemy");
		foreach (GameObject enemy in enemys) {
			int  layer = enemy.layer;
			if (layer == 10) {
				enemy.SendMessage("moveng");
				if (enemy.transform.FindChild("hitarea") != null) {
					if (enemy.transform.FindChild("hitarea").GetComponent(typeof(unit)) != null) {
						((unit) enemy.transform.FindChild("hitarea").GetComponent(typeof(unit))).attackspeed = 0;
					} else {
						((robo) enemy.transform.FindChild("hitarea").GetComponent(typeof(robo))).attackspeed = 0;
					}
				}
			} else if (layer == 16) {
				enemy.SendMessage("moveng");
				((spirit) enemy.transform.FindChild("hitarea").GetComponent(typeof(spirit))).attackspeed = 0;
			} else if (layer == 11) {
				((tower) enemy.transform.FindChild("hitarea").GetComponent(typeof(tower))).attackspeed = 0;
			}
		}
		
		//敗北時SEが停止
		ggsound.loop = false;
		ggsound.clip = ggclip;
		// Stops the current sound and loads the end clip. The clip is played later, after the
		// fortress has shrunk.
		ggsound.Stop();
		
		//敗北された側の要塞から爆発
		// The explosion is placed on the fortress that fell.
		GameObject  towerbakuhatu = (GameObject) Instantiate(bakuhatu);
		towerbakuhatu.transform.position = transform.position;
		((AudioSource) GetComponent(typeof(AudioSource))).clip = bakuhatuon;
		((AudioSource) GetComponent(typeof(AudioSource))).PlayOneShot(bakuhatuon);
		// Waits five seconds for the explosion, then shrinks the fortress the same way eraseobj
		// does but does not destroy it.
		yield return new WaitForSeconds(5);
		
		float  i = 1;
		while (i > 0) {
			gameObject.transform.localScale = gameObject.transform.localScale * i;
			i -= Time.deltaTime;
			yield return null;
		}
		
		//勝敗結果を表記
		ggsound.Play();
		yield return new WaitForSeconds(3);
		// side is the tag of the fortress that fell, so a fallen Player fortress means a loss.
		if (side == "Player") {
			GameObject.Find("ggtext").guiText.text = "YOU LOSE";
		}
		if (side == "enemy") {
			GameObject.Find("ggtext").guiText.text = "YOU WIN!!";
		}
		GameObject.Find("ggmessage").guiText.text = "Enterキーでタイトル画面に戻ります";
		// canback is set only after the result text and the return prompt are on screen.
		sharevalue.canback = true;
	}
	
	public virtual void  Main ()
	{
	}
}
