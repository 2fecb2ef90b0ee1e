//gui上のHP表示
using System;
using UnityEngine;

[Serializable]

public class guihp : MonoBehaviour
{
	public guihp ()
	{
	}
	
	public virtual void  Start ()
	{
	}
	
	public virtual void  Update ()
	{
		// The readout stays blank while the main camera is the active view.
		if (sharevalue.nowcamera.name != "Main Camera") {
			// The maximum is the unit's base max HP plus the HP bonus of the item in each of its
			// four slots, with the bonus looked up by item number.
			guiText.text = "HP : " + (basicstats.shp [sharevalue.clickedicon]).ToString() + " / " + (basicstats.smaxhp [sharevalue.clickedicon] + basicstats.ihp [basicstats.sitem1 [sharevalue.clickedicon]] + basicstats.ihp [basicstats.sitem2 [sharevalue.clickedicon]] + basicstats.ihp [basicstats.sitem3 [sharevalue.clickedicon]] + basicstats.ihp [basicstats.sitem4 [sharevalue.clickedicon]]).ToString();
		} else {
			guiText.text = string.Empty;
		}
	}
	
	public virtual void  Main ()
	{
	}
}
