using System;
using UnityEngine;

[Serializable]
public class button_vh : MonoBehaviour {
    /// <summary>
    /// Holds one entry per icon, with 16 slots like button_gb.Spirits.
    /// </summary>
    public GameObject[] spirits = new GameObject[16];

    public virtual void Start() {
    }

    public virtual void Update() {
    }
}
