using UnityEngine;

//塔の弾（通常弾とb5の爆裂弾）
[System.Serializable]
public class bullet : MonoBehaviour
{
    public bool attach;//trueならPlayer側に当たる
    public GameObject myhitarea;//撃った塔のhitarea
}
