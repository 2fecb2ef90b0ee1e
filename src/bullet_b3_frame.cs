using UnityEngine;

//ブリザードの範囲（b3）
[System.Serializable]
public class bullet_b3_frame : MonoBehaviour
{
    public bool attach;//trueならPlayer側に当たる
}
