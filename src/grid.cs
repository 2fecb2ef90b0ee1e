/*
 * Counts the colliders now inside this grid cell's trigger: each enter adds one and each exit
 * takes one away.
 */
using System;
using UnityEngine;

[Serializable]

public class grid : MonoBehaviour
{

	public int  objnum ;
	public grid ()
	{
	}
	
	public virtual void  Start ()
	{
		objnum = 0;
	}
	
	public virtual void  Update ()
	{
	}
	
	//グリッド上にユニットが乗った
	public virtual void  OnTriggerEnter ()
	{
		objnum = objnum + 1;
	}
	
	//グリッド上のユニットがいなくなった
	public virtual void  OnTriggerExit ()
	{
		objnum = objnum - 1;
	}
	
	public virtual void  Main ()
	{
	}
}
