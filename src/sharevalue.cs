/*
 * Holds match-wide state in static fields that other scripts read and write, and resets that state
 * in Start when the scene loads. A coroutine adds each side's regen to its mana once per second.
 * Update shows the player's mana and regen, toggles pause with space and loads the title scene on
 * return when canback is set. It also applies level-ups to basicstats entries.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class sharevalue : MonoBehaviour {
	/// <summary>
	/// Static fields survive a scene reload, so Start has to reset each one. Any field Start does
	/// not set keeps its previous value.
	/// </summary>
	public static GameObject clickedobj;
	public static int clickedicon;
	public static string clickedtab;
	public static bool itemmode;
	public static int hpup;
	public static int attackup;
	public static int asup;
	public static int moveup;

	public static int summonhp;
	public static int summonattack;
	public static int summonas;
	public static int summonmove;
	public static int summoncost;
	public static float playermana;
	public static float enemymana;
	public static float playerregen;
	public static float enemyregen;
	public static Vector3 playerspawn;
	public static Vector3 defaultcamerapos;
	public static Vector3 defaultcamerarot;
	public static int itempage;
	public static int selecteditemnum;
	public static int selectedslotnum;
	public static GameObject nowcamera;
	public static int healflag;
	public static bool pauseflag;

	public UILabel manaview;
	public UILabel regenview;
	public static bool canback;
	public static UnityScript.Lang.Array deadgirl=new UnityScript.Lang.Array();

	public static bool ggflag=false;

	public void Start () {
		clickedobj=null;
		clickedicon=0;
		clickedtab=null;
		itemmode=false;
		playermana=1000;
		enemymana=500;
		playerregen=1.0f;
		enemyregen=1.0f;
		itempage=0;
		selecteditemnum=1;
		selectedslotnum=5;
		hpup=0;
		attackup=0;
		asup=0;
		moveup=0;
		nowcamera=GameObject.Find("Main Camera");
		healflag=10;
		defaultcamerapos=new Vector3(27.20f, 12.06f, 10);
		defaultcamerarot=new Vector3(46.2f, 270);
		playerspawn=new Vector3(18.5f,1,1.5f);
		manaview=(UILabel)GameObject.Find("mana").GetComponent("UILabel");
		regenview=(UILabel)GameObject.Find("regen").GetComponent("UILabel");
		StartCoroutine(manaregen());
		deadgirl.Clear();
		pauseflag=false;
		// timeScale is static engine state, so a pause left active would otherwise carry into the
		// reloaded scene.
		Time.timeScale=1;
		ggflag=false;
		canback=false;
	}
	public void Update () {
		// Mana is shown with no decimals and regen with two, for example 1000 and 1.00.
		manaview.text=playermana.ToString("f0");
		regenview.text=playerregen.ToString("f2");
		if(Input.GetKeyDown("space")){
			if(!pauseflag){
				pauseflag=true;
				GameObject.Find("errmsg").guiText.text="ポーズ中";
				GameObject.Find("errmsg").SendMessage("changealpha");
				// A timeScale of 0 also stalls the WaitForSeconds in manaregen, so no mana is
				// gained while paused.
				Time.timeScale=0;
			}else {
				pauseflag=false;
				Time.timeScale=1;
			}
		}
		if(Input.GetKeyDown("return")&&canback)Application.LoadLevel("title");
		
		// Only the first 8 slots are checked. Each slot gains at most one level per frame: exp 230
		// becomes 130 this frame and 30 on the next, and each level adds 5 upgrade points.
		for(int a=0;a<8;a++){
			if(basicstats.sexp[a]>=100){
				basicstats.slv[a]=basicstats.slv[a]+1;
				basicstats.sexp[a]=basicstats.sexp[a]-100;
				basicstats.supgrade[a]=basicstats.supgrade[a]+5;
			}
			// A slot at 0 hp with the waiting status is raised to 1 hp.
			if(basicstats.shp[a]==0&&basicstats.sstatus[a]=="待機中")basicstats.shp[a]=1;
		}
	}

	public IEnumerator manaregen(){
		while(true){
			// Each gain waits one scaled second. With the starting values, player mana goes 1000,
			// 1001, 1002 and so on.
			yield return new WaitForSeconds(1);
			playermana+=playerregen;
			enemymana+=enemyregen;
		}
		
	}
}
