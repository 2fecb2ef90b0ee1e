using System;
using UnityEngine;

[Serializable]
public class navitest : MonoBehaviour
{
    public virtual new void Start()
    {
    }

    public virtual new void Update()
    {
    }

    /// <summary>
    /// Left empty, like Start and Update.
    /// </summary>
    public virtual void Main()
    {
    }

}
