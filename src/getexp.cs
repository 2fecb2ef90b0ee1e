/*
 * Each frame, the spirit under this object's parent collects experience from opposing objects in
 * layers 15, 17 or 20 within 2 units.
 */
using UnityEngine;
using System;

[Serializable]
public class getexp : MonoBehaviour {

	// Use this for initialization
	void  Start (){
	
	}
	
	// Update is called once per frame
	void  Update (){
       Collider[] hitColliders = Physics.OverlapSphere(transform.position, 2);

        for(int i = 0; i < hitColliders.Length; i++)
        {
            if(hitColliders[i].gameObject.layer == 15 || hitColliders[i].gameObject.layer == 20 || hitColliders[i].gameObject.layer == 17)
            {
                // Only objects whose tag differs from the parent's tag count.
                if (transform.parent.tag != hitColliders[i].gameObject.tag)
                {
                    // Adds the object's cost divided by the collector's level. Example: cost 300
                    // at level 3 gives 100.
                    basicstats.sexp[transform.parent.gameObject.GetComponent<hitpoint>().unitnum] = basicstats.sexp[transform.parent.gameObject.GetComponent<hitpoint>().unitnum] + hitColliders[i].gameObject.GetComponent<hitpoint>().cost / basicstats.slv[transform.parent.gameObject.GetComponent<hitpoint>().unitnum];
                    // Zeroing cost stops later frames from collecting the same object again.
                    hitColliders[i].gameObject.GetComponent<hitpoint>().cost = 0;

                    if (GameObject.Find("menu_spirit") != null)
                        GameObject.Find("menu_spirit").SendMessage("changeinfo");
                }
            }
        }
	}
}
