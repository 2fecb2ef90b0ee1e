/*
 * Keeps every table as a static array, so all scripts read the same values and they outlive the
 * object and scene that set them. Entries at one index describe one thing: uname[3], uhp[3] and
 * ucost[3] are one unit. Start replaces the arrays rather than clearing them, so a script still
 * holding an old array keeps the old values.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// The tables of spirits, units, towers and items. Start fills them all, so each visit to the
/// title begins a match afresh.
/// </summary>
[System.Serializable]
public class basicstats : MonoBehaviour {
	//霊体（16枠、0～7が参加）
	public static string[] sname;
	public static string[] sstatus;
	public static int[] shp;
	public static int[] smaxhp;
	public static int[] sdamage_u;
	public static int[] sattackspeed;
	public static int[] smovespeed;
	public static int[] slv;
	public static int[] sexp;
	public static int[] supgrade;
	public static int[] sitem1;
	public static int[] sitem2;
	public static int[] sitem3;
	public static int[] sitem4;
	public static float[] slove;
	public static float[] slovemin;
	public static GameObject[] sfield;
	public static int scost;
	public static int enemys1st;

	//ユニット
	public static string[] uname;
	public static string[] udiscription;
	public static int[] uhp;
	public static int[] udamage_u;
	public static int[] uattackspeed;
	public static int[] umovespeed;
	public static int[] ucost;

	//タワー
	public static string[] tname;
	public static string[] tdiscription;
	public static int[] thp;
	public static int[] tdamage_u;
	public static int[] tattackspeed;
	public static float[] trange;
	public static int[] tcost;

	//アイテム（0は空きスロット）
	public static string[] iname;
	public static string[] idiscription;
	public static int[] ihp;
	public static int[] idamage_u;
	public static int[] idamage_t;
	public static int[] ias;
	public static int[] imove;
	public static int[] icost;
	public static int[] istock;

	// This is the trial edition.
	public static readonly bool trial=true;

	public void Start () {
		// Only slots 0 to 7 have names; 8 to 15 are empty strings.
		sname=new string[]{"あかね","あおい","みどり","しろ","くろ","こはく","るり","さくら","","","","","","","",""};
		sstatus=new string[16];
		shp=new int[16];
		smaxhp=new int[16];
		sdamage_u=new int[16];
		sattackspeed=new int[16];
		smovespeed=new int[16];
		slv=new int[16];
		sexp=new int[16];
		supgrade=new int[16];
		// Experience, upgrades and the four item slots start at 0, the empty item.
		sitem1=new int[16];
		sitem2=new int[16];
		sitem3=new int[16];
		sitem4=new int[16];
		slove=new float[16];
		slovemin=new float[16];
		sfield=new GameObject[16];
		// Slot a gets max HP 300+20a and damage 20+2a and starts at full HP: slot 0 has 300 and
		// 20, slot 7 has 440 and 34.
		for(int a=0;a<16;a++){
			sstatus[a]="未召喚";
			smaxhp[a]=300+a*20;
			shp[a]=smaxhp[a];
			sdamage_u[a]=20+a*2;
			sattackspeed[a]=50;
			smovespeed[a]=2;
			slv[a]=1;
		}
		scost=100;
		enemys1st=1;

		uname=new string[]{"運び屋","剣士","槍兵","弓兵","騎士","ロボ","巨人","竜"};
		udiscription=new string[]{"倒れた霊体を運ぶ","標準的な兵","少し硬い兵","速く攻める兵","強い兵","拳で戦う機械","とても硬い兵","最強の兵"};
		uhp=new int[]{80,100,150,120,250,300,600,900};
		udamage_u=new int[]{5,10,12,15,20,25,30,50};
		uattackspeed=new int[]{50,50,40,80,50,60,30,40};
		umovespeed=new int[]{3,2,2,2,3,2,1,2};
		ucost=new int[]{50,100,150,200,300,400,600,800};

		tname=new string[]{"砲台","爆裂砲台","吹雪の塔","大砲台","大爆裂砲台","氷の塔","雷の塔","光の塔"};
		tdiscription=new string[]{"弾を撃つ","爆発する弾を撃つ","前方を凍らせる","強い弾を撃つ","強い爆発弾を撃つ","広く凍らせる","速い弾を撃つ","最強の弾を撃つ"};
		thp=new int[]{300,300,250,500,500,400,400,800};
		// Towers 1, 2, 4 and 5, the ones Scenes gives b5 or b3 shells, have 0 here.
		tdamage_u=new int[]{20,0,0,40,0,0,30,80};
		tattackspeed=new int[]{50,30,200,50,30,200,100,50};
		trange=new float[]{4,4,3,5,5,4,5,6};
		tcost=new int[]{100,150,200,300,350,400,500,800};

		iname=new string[]{"なし","守りの石","力の石","速さの石","風の石","城崩しの石","大守りの石","大力の石","大速さの石","命の宝玉","力の宝玉","疾風の宝玉"};
		idiscription=new string[]{"何も装備していない","HP+50","攻撃力+5","攻撃速度+10","移動速度+1","塔への攻撃力+20","HP+100","攻撃力+10","攻撃速度+20","HP+200","攻撃力+20","攻撃速度+30"};
		ihp=new int[]{0,50,0,0,0,0,100,0,0,200,0,0};
		idamage_u=new int[]{0,0,5,0,0,0,0,10,0,0,20,0};
		idamage_t=new int[]{0,0,0,0,0,20,0,0,0,0,0,0};
		ias=new int[]{0,0,0,10,0,0,0,0,20,0,0,30};
		imove=new int[]{0,0,0,0,1,0,0,0,0,0,0,0};
		icost=new int[]{0,100,100,100,100,150,200,200,200,400,400,400};
		// Stock starts at 0 for all twelve items.
		istock=new int[12];
	}
}
