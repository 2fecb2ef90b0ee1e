/*
 * Handles the title-screen buttons. In the trial, start pairs spirit 0 against enemy 1 and loads
 * the main scene at once. Otherwise it reveals the spirit choice panel and hides the quit and
 * start buttons.
 */
using UnityEngine;

[System.Serializable]
public class titlestart : MonoBehaviour
{
    public virtual void  Start ()
    {
    }
    
    public virtual void  Update ()
    {
        bool flag = true;
        // Turns the trial text back on in every frame while the trial flag is set.
        if (basicstats.trial == flag)
            ((Component) transform.parent.transform.FindChild("trialtext")).active = true;
    }
    
    public virtual void  pressstart ()
    {
        // 体験版なら、自動的に精霊を割り当ててゲームを開始
        bool flag = true;
        if (basicstats.trial == flag)
        {
            basicstats.sstatus[0] = "待機中";
            
            basicstats.enemys1st = 1;
            Application.LoadLevel("main");
        }
        else
        {
            ((Component) GameObject.Find("Anchor").transform.FindChild("spirits")).active = true;
            GameObject.Find("quit").active = false;
            ((Component) this).active = false;
        }


    }
    
    public virtual void  pressquit ()
    {
        Application.Quit();
    }
    
    public virtual void  Main ()
    {
    }
}
