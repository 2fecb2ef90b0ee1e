/*
 * Empty component: its Start and Update methods do nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class deadtrigger : MonoBehaviour
{
    public virtual void Start()
    {
    }
    
    public virtual void Update()
    {
    }
}
