using System;
using UnityEngine;

[Serializable]
public class f : MonoBehaviour
{
    public virtual void Start()
    {
    }
    
    public virtual void Update()
    {
    }
    
    /// <summary>
    /// Stores the input field's text as the name of the unit type chosen by the floored
    /// clickedicon.
    /// </summary>
    public virtual void editname()
    {
        UIInput mytext = null;
        mytext = ((UIInput) this.GetComponent(typeof(UIInput)));
        basicstats.sname[(int) System.Math.Floor((System.Double) sharevalue.clickedicon)] = mytext.text;
    }
}
