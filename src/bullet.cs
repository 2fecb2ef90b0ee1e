/*
 * Each frame the shell moves speed×deltaTime along its forward and adds that to flown, so speed 10
 * and range 8 give 0.8 seconds of flight. On touching a layer 10 or 16 object of the aimed side it
 * takes the firing tower's attack, read from myhitarea's parent hitpoint, except for b5 shells,
 * and vanishes.
 */
using UnityEngine;

//塔の弾（通常弾とb5の爆裂弾）
[System.Serializable]
public class bullet : MonoBehaviour
{
    public bool attach;//trueならPlayer側に当たる
    public GameObject myhitarea;//撃った塔のhitarea
    public float speed = 10;
    public float range = 8;
    public float flown;

    //まっすぐ飛んで、射程を越えたら消える
    public void Update()
    {
        transform.position = transform.position + transform.forward * speed * Time.deltaTime;
        flown += speed * Time.deltaTime;
        if (flown >= range) Destroy(gameObject);
    }

    public virtual void OnTriggerEnter(Collider obj)
    {
        if ((obj.gameObject.layer == 10 || obj.gameObject.layer == 16) && aimed(obj))
        {
            // A b5 shell's 50 is taken by hitpoint itself.
            if (tag != "b5")
                obj.gameObject.GetComponent<hitpoint>().am -= myhitarea.transform.parent.GetComponent<hitpoint>().attack;
            Destroy(gameObject);
        }
    }

    //狙う側か（false: enemy, true: Player）
    public bool aimed(Collider obj)
    {
        // attach false hits only enemy-tagged objects, true only Player-tagged; other tags never.
        return (obj.gameObject.tag == "enemy" && !attach) || (obj.gameObject.tag == "Player" && attach);
    }
}
