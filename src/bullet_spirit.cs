/*
 * Only the aimed side is hit: layers 10 and 16 lose damage, 11 and 19 lose t_damage, then the
 * shell vanishes; any other layer lets it fly on.
 */
using UnityEngine;

//霊体の弾（飛び方は塔の弾と同じ）
[System.Serializable]
public class bullet_spirit : bullet
{
    public int damage;//ユニット・霊体へのダメージ
    public int t_damage;//塔・要塞へのダメージ

    public override void OnTriggerEnter(Collider obj)
    {
        int layer = obj.gameObject.layer;
        if (!aimed(obj)) return;
        if (layer == 10 || layer == 16)
        {
            obj.gameObject.GetComponent<hitpoint>().am -= damage;
            Destroy(gameObject);
        }
        else if (layer == 11 || layer == 19)
        {
            obj.gameObject.GetComponent<hitpoint>().am -= t_damage;
            Destroy(gameObject);
        }
    }
}
