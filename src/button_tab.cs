/*
 * Drives the tab buttons tagged ui_tag and the menus tagged ui_menu, using this button's own
 * position as its state. tabclick reads y and z to choose between opening the tab bar, switching
 * to this tab's menu or collapsing everything, and it moves every ui_tag object to match. openmenu
 * always clears other menus through closemenu first, then activates the menu chosen by the
 * button's name.
 */
using System;
using UnityEngine;

[Serializable]
public class button_tab : MonoBehaviour {
    /// <summary>
    /// Both colliders are enabled while the bar is open and disabled when it collapses.
    /// </summary>
    public Collider mekakusi1;
    public Collider mekakusi2;
    public string thistab;

    public virtual void Update() {
    }

    public virtual void tabclick() {
        GameObject[] gos = GameObject.FindGameObjectsWithTag("ui_tag");
        // A y below -100.75 means the bar is stowed: every tab is raised to -100.513885, this tab
        // comes forward to z 0.0185, and its menu and menu_bg are opened.
        if (this.transform.position.y < -100.75f) {
            //メニューボタンの格納
            foreach (GameObject ua in gos) {
                Vector3 pos = ua.transform.position;
                pos.y = -100.513885f;
                ua.transform.position = pos;
            }
            Vector3 own = this.transform.position;
            own.z = 0.018518519f;//メニューを開く
            this.transform.position = own;
            mekakusi1.enabled = true;
            mekakusi2.enabled = true;
            openmenu(this.gameObject);
            this.transform.parent.transform.FindChild("menu_bg").active = true;
        } else {
            // With the bar out, a z of 0.2 or more marks a tab that is not open. Clicking it
            // pushes every tab back to z 0.2037037 and brings this one forward. Clicking the tab
            // that is already forward drops every tab to y -100.958336, which is below -100.75, so
            // the next click takes the stowed branch.
            if (!(this.transform.position.z < 0.2f)) {
                //今開いているメニューを閉じる
                foreach (GameObject ub in gos) {
                    Vector3 pos = ub.transform.position;
                    pos.z = 0.2037037f;
                    ub.transform.position = pos;
                }
                Vector3 own = this.transform.position;
                own.z = 0.018518519f;//メニューを開く
                this.transform.position = own;
                openmenu(this.gameObject);
            } else {
                //メニューボタンを格納
                foreach (GameObject uc in gos) {
                    Vector3 pos = uc.transform.position;
                    pos.y = -100.958336f;
                    uc.transform.position = pos;
                }
                Vector3 own = this.transform.position;
                own.z = 0.2037037f;
                this.transform.position = own;
                closemenu();//全メニュー閉じる
                mekakusi1.enabled = false;
                mekakusi2.enabled = false;
                this.transform.parent.transform.FindChild("menu_bg").active = false;
            }
        }
    }

    /// <summary>
    /// Resets clickedicon to 0 and leaves item mode. The tower tab re-shows the grid renderers that
    /// closemenu has just hidden. An unknown button name only logs an error, after all menus have
    /// been closed.
    /// </summary>
    public virtual void openmenu(GameObject button) {
        closemenu();
        sharevalue.clickedtab = thistab;
        sharevalue.clickedicon = 0;
        sharevalue.itemmode = false;
        GameObject[] gos;
        if (button.name == "tab_tower") {
            button.transform.parent.transform.parent.transform.FindChild("menu_tower").active = true;
            button.transform.parent.transform.parent.transform.FindChild("menu_tower").SendMessage("changeinfo");

            gos = GameObject.FindGameObjectsWithTag("grid");
            foreach (GameObject ua in gos) {
                ua.renderer.enabled = true;
            }
        } else if (button.name == "tab_unit") {
            button.transform.parent.transform.parent.transform.FindChild("menu_unit").active = true;
            button.transform.parent.transform.parent.transform.FindChild("menu_unit").SendMessage("changeinfo");
        } else if (button.name == "tab_spirit") {
            button.transform.parent.transform.parent.transform.FindChild("menu_spirit").active = true;
            button.transform.parent.transform.parent.transform.FindChild("menu_spirit").SendMessage("changeinfo");
        } else {
            Debug.Log("error");
        }

    }

    //メニューを閉じる
    public virtual void closemenu() {
        // Grids are hidden first, then every ui_menu object is deactivated and clickedtab is
        // cleared, so openmenu must set clickedtab after calling this.
        closegrid();
        sharevalue.clickedtab = null;
        GameObject[] gos = GameObject.FindGameObjectsWithTag("ui_menu");
        foreach (GameObject ua in gos) {
            ua.active = false;
        }
    }

    public virtual void closegrid() {
        GameObject[] gos = GameObject.FindGameObjectsWithTag("grid");
        foreach (GameObject ua in gos) {
            ua.renderer.enabled = false;
        }
    }
}
