// Stand-in for the NGUI kit's widgets: they hold what the scripts write and nothing is drawn.
// UIButtonMessage and UIInput.functionName carry the click and submit wiring that NGUI's
// inspector holds, so the start can call the named function as NGUI would.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
}

public class UISprite : MonoBehaviour
{
    public string spriteName = "";
}

/// <summary>A button that takes no click while isEnabled is false.</summary>
public class UIImageButton : MonoBehaviour
{
    public bool isEnabled = true;
}

/// <summary>A text field; what is typed shows in its label.</summary>
public class UIInput : MonoBehaviour
{
    string typed = "";
    public UILabel label;
    public string text { get { return typed; } set { typed = value; if (label != null) label.text = value; } }
    public string functionName = "OnSubmit";
}

/// <summary>A click calls functionName on the button's own object.</summary>
public class UIButtonMessage : MonoBehaviour
{
    public string functionName;
}
