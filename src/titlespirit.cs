/*
 * Handles the spirit choice on the title screen: it marks the picked spirit as waiting, draws a
 * different enemy spirit index from 0 to 7 at random and loads the main scene.
 */
using UnityEngine;

[System.Serializable]
public class titlespirit : MonoBehaviour
{
    public int spiritnum;
    
    public virtual void  Start ()
    {
    }
    
    public virtual void  Update ()
    {
    }
    
    public virtual void  choosespirit ()
    {
        basicstats.sstatus[spiritnum] = "待機中";
        
        int eai;
        
        eai = spiritnum;
        
        while (eai == spiritnum)
        {
            eai = Random.Range(0, 8);
        }
        
        basicstats.enemys1st = eai;
        Application.LoadLevel("main");
    }
    
    public virtual void  Main ()
    {
    }
}
