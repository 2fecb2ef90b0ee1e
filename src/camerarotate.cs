/*
 * Expects a parent holding an Animator and a child named Camera, which Start caches along with
 * zoom level 5 and cooldown 100. Update restores the main camera, mainUI and cursor, and hides the
 * minimap and this camera, when Escape is pressed while this camera is sharevalue.nowcamera. This
 * undoes button_vh's switch to the spirit camera.
 */
using System;
using UnityEngine;

[Serializable]
public class camerarotate : MonoBehaviour {
    public GameObject mycamera;
    public Vector3 myforward;
    public GameObject mychar;
    public float gyaku;
    public float speed;
    public int zoomlevel;
    public int nowmotion;
    public Animator myanime;

    public float cooldown;//攻撃クールタイム
    public float attackspeed;//攻撃頻度
    public GameObject shootbullet;//発射する弾丸

    public virtual void Start() {
        mychar = this.transform.parent.gameObject;
        myanime = mychar.GetComponent(typeof(Animator)) as Animator;
        mycamera = this.transform.FindChild("Camera").gameObject;
        nowmotion = 0;
        zoomlevel = 5;
        cooldown = 100;
    }

    public virtual void Update() {
        //Escキーでメインカメラに戻る
        if (sharevalue.nowcamera == mycamera && Input.GetKeyDown("escape")) {
            GameObject.Find("mainitems").transform.FindChild("Main Camera").gameObject.active = true;
            GameObject.Find("mainitems").transform.FindChild("mainUI").gameObject.active = true;
            GameObject.Find("mainitems").transform.FindChild("minimap").gameObject.active = false;
            sharevalue.nowcamera = GameObject.Find("mainitems").transform.FindChild("Main Camera").gameObject;
            Screen.lockCursor = false;
            Screen.showCursor = true;
            mycamera.active = false;
        }
    }
}
