/*
 * While on layer 10, a carrier looks within radius 2 for an object listed in sharevalue.deadgirl,
 * takes the first match and keeps it at its own position. Taking removes it from the list,
 * switches off the hitarea and sercharea children and sends the carrier home by tag. Once the
 * carrier's layer leaves 10 the carried object goes back on the list.
 */
using UnityEngine;

//倒れた霊体の回収（運び屋）
[System.Serializable]
public class capture : MonoBehaviour
{
    public GameObject captured;//運んでいる霊体

    public void Update()
    {
        if (captured != null)
        {
            //運んでいる霊体は運び屋と一緒に動く
            if (gameObject.layer == 10) captured.transform.position = transform.position;
            else
            {
                //運び屋が倒れたら、霊体はまた倒れて回収を待つ
                sharevalue.deadgirl.Add(captured);
                captured = null;
            }
            return;
        }
        if (gameObject.layer != 10) return;
        //回収を待つ（deadgirlにいる）霊体だけを運ぶ
        Collider[] near = Physics.OverlapSphere(transform.position, 2);
        // Nearby colliders are checked in order, so the first listed one found wins.
        for (int i = 0; i < near.Length; i++)
            for (int j = 0; j < sharevalue.deadgirl.length; j++)
                if (object.Equals(near[i].gameObject, sharevalue.deadgirl[j]))
                {
                    take(near[i].gameObject);
                    return;
                }
    }

    //回収して、退却と同じように家へ向かう
    public void take(GameObject girl)
    {
        captured = girl;
        for (int i = 0; i < sharevalue.deadgirl.length; ++i)
        {
            if (object.Equals(girl, sharevalue.deadgirl[i]))
            {
                sharevalue.deadgirl.RemoveAt(i);
                break;
            }
        }
        GetComponent<hitpoint>().returnflag = true;
        // Expects a hitarea child with a unit script, as Scenes gives unit 0, and a sercharea
        // child.
        transform.FindChild("hitarea").GetComponent<unit>().target = null;
        transform.FindChild("hitarea").gameObject.active = false;
        transform.FindChild("sercharea").gameObject.active = false;
        SendMessage("moveok");
        if (tag == "Player") SendMessage("setmygoal", GameObject.Find("playerspawn"));
        else SendMessage("setmygoal", GameObject.Find("enemyrespawn"));
        if (tag == "enemy" && girl.tag == "Player") basicstats.sstatus[girl.GetComponent<hitpoint>().unitnum] = "囚われ";
    }
}
