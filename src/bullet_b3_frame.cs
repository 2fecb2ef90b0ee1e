/*
 * Removes itself once lifetime, lowered by deltaTime each frame, reaches zero: 0.5 seconds by
 * default.
 */
using UnityEngine;

//ブリザードの範囲（b3）：塔が置いた所にしばらく留まって消える。ダメージはhitpointが与える
[System.Serializable]
public class bullet_b3_frame : MonoBehaviour
{
    public bool attach;//trueならPlayer側に当たる
    public float lifetime = 0.5f;

    public void Update()
    {
        lifetime -= Time.deltaTime;
        if (lifetime <= 0) Destroy(gameObject);
    }
}
