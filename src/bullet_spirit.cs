using UnityEngine;

//霊体の弾
[System.Serializable]
public class bullet_spirit : MonoBehaviour
{
    public bool attach;//trueならPlayer側に当たる
    public int damage;//ユニット・霊体へのダメージ
    public int t_damage;//塔・要塞へのダメージ
}
