/*
 * Moves a spirit into or out of the heal pod, or hands the view to the spirit's own camera. State
 * is shared through basicstats.sfield, basicstats.sstatus, sharevalue.healflag and
 * sharevalue.nowcamera. The pod copy is instantiated from spirits at healcenter and its Animator
 * is handed to healrotate. The camera path is undone by camerarotate when Escape is pressed.
 */
using System;
using UnityEngine;

[Serializable]
public class button_vh : MonoBehaviour {
    public GameObject[] spirits = new GameObject[16];

    public virtual void Start() {
    }

    public virtual void Update() {
    }

    /// <summary>
    /// By the clicked spirit's status: a waiting one goes into the heal pod, a healing one comes
    /// out with its healed hp, and a deployed or captured one is watched through its own camera.
    /// </summary>
    public virtual void viewheal() {
        string state = basicstats.sstatus[sharevalue.clickedicon];
        GameObject healcenter = GameObject.Find("heal").transform.FindChild("healcenter").gameObject;
        if (state == "待機中") {
            //回復ポットに入れる
            GameObject pod = Instantiate(spirits[sharevalue.clickedicon]) as GameObject;
            pod.transform.position = healcenter.transform.position;
            (pod.GetComponent(typeof(hitpoint)) as hitpoint).am = basicstats.shp[sharevalue.clickedicon];
            (pod.GetComponent(typeof(hitpoint)) as hitpoint).unitnum = sharevalue.clickedicon;
            basicstats.sfield[sharevalue.clickedicon] = pod;
            sharevalue.healflag = sharevalue.clickedicon;
            (healcenter.GetComponent(typeof(healrotate)) as healrotate).myanime = pod.GetComponent(typeof(Animator)) as Animator;
            healcenter.active = true;
            basicstats.sstatus[sharevalue.clickedicon] = "回復中";
        } else if (state == "回復中") {
            //回復ポットから出す
            Destroy(basicstats.sfield[sharevalue.clickedicon]);
            // healflag holds the spirit's index while the pod is in use and is set back to 10 when
            // the pod is emptied.
            sharevalue.healflag = 10;
            healcenter.active = false;
            basicstats.sstatus[sharevalue.clickedicon] = "待機中";
        } else if (state == "出撃中" || state == "囚われ") {
            //霊体のカメラに切り替える
            GameObject mycamera = basicstats.sfield[sharevalue.clickedicon].transform.FindChild("cameracenter").FindChild("Camera").gameObject;
            mycamera.active = true;
            GameObject.Find("mainitems").transform.FindChild("Main Camera").gameObject.active = false;
            GameObject.Find("mainitems").transform.FindChild("minimap").gameObject.active = true;
            sharevalue.nowcamera = mycamera;
            Screen.lockCursor = true;
            Screen.showCursor = false;
            GameObject.Find("mainitems").transform.FindChild("mainUI").gameObject.active = false;
            // Returns early, so changeinfo is not sent; mainUI stays hidden while the spirit
            // camera is active.
            return;
        }
        this.transform.parent.gameObject.SendMessage("changeinfo");
    }
}
