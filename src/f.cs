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
    /// Stores the input field's text as the name of the unit type chosen by clickedicon.
    /// </summary>
    public virtual void editname()
    {
        UIInput mytext = (UIInput) this.GetComponent(typeof(UIInput));
        basicstats.sname[sharevalue.clickedicon] = mytext.text;
    }
}
