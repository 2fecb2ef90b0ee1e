/*
 * Moves straight toward mygoal on the ground plane at speed per second, landing on the goal's x
 * and z once within one step: speed 2 with deltaTime 0.02 gives steps of 0.04.
 */
using UnityEngine;

//ユニット・霊体・作業員の移動（経路はまっすぐ）
[System.Serializable]
public class navi : MonoBehaviour
{
    public GameObject mygoal;//目的地
    public float speed;//1秒あたりの移動距離
    public bool canmove = true;

    public void setmygoal(GameObject goal) { mygoal = goal; }
    public void setmyspeed(float myspeed) { speed = myspeed; }
    public void moveng() { canmove = false; }
    public void moveok() { canmove = true; }

    public void Update()
    {
        //勝敗が決まったら動かない
        if (!canmove || mygoal == null || sharevalue.ggflag) return;
        // Steps toward the goal on the ground; its own height stays.
        Vector3 way = mygoal.transform.position - transform.position;
        way.y = 0;
        float step = speed * Time.deltaTime;
        if (way.magnitude <= step) transform.position = transform.position + way;
        else transform.position = transform.position + way.normalized * step;
        // The threshold keeps it from facing a zero-length direction once arrived.
        if (way.magnitude > 0.001f) transform.forward = way;
    }
}
