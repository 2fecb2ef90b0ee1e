/*
 * Spins its object around the vertical axis at 5 degrees per second, whatever the frame rate.
 */
using UnityEngine;

[System.Serializable]
public class stone_rotate : MonoBehaviour
{
    public virtual void  Start ()
    {
    }
    
    public virtual void  Update ()
    {
        transform.Rotate(new Vector3(0, 5, 0) * Time.deltaTime);
    }
    
    public virtual void  Main ()
    {
    }
}
