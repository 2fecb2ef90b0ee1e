/*
 * Hides a GUIText at start; the changealpha coroutine, started with StartCoroutine, shows it and
 * then fades it out.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class errormessage : MonoBehaviour {

    public float toumei;

    public float duration;

	// Use this for initialization
	void  Start (){
        int alpha = 0;
        Color color = guiText.material.color;
        color.a = alpha;
        guiText.material.color = color;
	}
	
	// Update is called once per frame
	void  Update (){
	
	}
	
	public IEnumerator changealpha (){
        duration = 10;
        toumei = 5;
        while(toumei > 0)
        {
            duration -= Time.deltaTime;
            // Alpha runs from about 2 down to 0 over roughly ten seconds. toumei starts at 5 only
            // so the loop is entered.
            toumei = duration / 5;
            Color color = guiText.material.color;
            color.a = toumei;
            guiText.material.color = color;
            yield return null;
        }
	}
	
}
