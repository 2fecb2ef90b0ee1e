using UnityEngine;

//倒れた霊体の回収（運び屋）
[System.Serializable]
public class capture : MonoBehaviour
{
    public GameObject captured;//運んでいる霊体
}
