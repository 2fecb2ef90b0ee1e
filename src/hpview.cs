//HP表記
using System;
using UnityEngine;

[Serializable]

public class hpview : MonoBehaviour
{
	public hpview ()
	{
	}
	
	public virtual void  Start ()
	{
	}
	
	public virtual void  Update ()
	{
		//カメラに追従
		transform.forward = sharevalue.nowcamera.transform.forward;
		// The label is blank on the heal pot camera.
		if (sharevalue.nowcamera.name != "healcamera") {
			// HP comes from the hitpoint on the parent object, and a value of zero or less gives
			// an empty label.
			int  hp = ((hitpoint) gameObject.transform.parent.gameObject.GetComponent(typeof(hitpoint))).am;
			if (hp > 0) {
				// Rich-text color tags make the number blue for Player and red for anything else.
				// The HP number and the closing tag are appended afterward.
				if (transform.parent.gameObject.tag == "Player") {
					((TextMesh) gameObject.GetComponent(typeof(TextMesh))).text = "<color=" + "\"blue\"" + ">";
				} else {
					((TextMesh) gameObject.GetComponent(typeof(TextMesh))).text = "<color=" + "\"red\"" + ">";
				}
				((TextMesh) gameObject.GetComponent(typeof(TextMesh))).text = ((TextMesh) gameObject.GetComponent(typeof(TextMesh))).text + ((hitpoint) gameObject.transform.parent.gameObject.GetComponent(typeof(hitpoint))).am.ToString() + "</color>";
			} else {
				((TextMesh) gameObject.GetComponent(typeof(TextMesh))).text = string.Empty;
			}
		} else {
			((TextMesh) gameObject.GetComponent(typeof(TextMesh))).text = string.Empty;
		}
	}
	
	public virtual void  Main ()
	{
	}
}
