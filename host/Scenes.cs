// The start's part of Unity's scene loading: builds the title and main scenes and the prefabs
// that the scripts instantiate, as shared/SCENES.md lists them. Art is blank: materials and clips
// are named placeholders.
using System;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// Pairs each scene name with the method that builds its objects; Game.Boot loads "title" by
    /// that name.
    /// </summary>
    public static void Register()
    {
        Engine.RegisterScene("title", Title);
        Engine.RegisterScene("main", MainScene);
    }

    /// <summary>
    /// A child starts at its parent's origin with the parent's rotation, while a root keeps the
    /// default transform; scripts are added in the order given.
    /// </summary>
    static GameObject Obj(string name, GameObject parent, params Type[] scripts)
    {
        var go = new GameObject(name);
        if (parent != null)
        {
            go.transform.parent = parent.transform;
            go.transform.localPosition = Vector3.zero;
            go.transform.localRotation = Quaternion.identity;
        }
        foreach (Type t in scripts) go.AddComponent(t);
        return go;
    }

    static T Get<T>(GameObject go) where T : Component { return go.GetComponent<T>(); }

    /// <summary>
    /// The function name is what Game.Run's press command sends with SendMessage, so it should name
    /// a method of one of the given scripts for a press to do anything.
    /// </summary>
    static GameObject Button(string name, GameObject parent, string function, params Type[] scripts)
    {
        GameObject go = Obj(name, parent, scripts);
        go.AddComponent<UIButtonMessage>().functionName = function;
        return go;
    }

    static GameObject Label(string name, GameObject parent, string text = "")
    {
        GameObject go = Obj(name, parent, typeof(UILabel));
        Get<UILabel>(go).text = text;
        return go;
    }

    /// <summary>
    /// size is a sphere's radius or a cube's edge: Collider&lt;BoxCollider&gt;(g, true, 1) gives a
    /// 1×1×1 trigger box; callers that need another shape set size or center on the returned
    /// collider, as the floor and the b3 shell do.
    /// </summary>
    static T Collider<T>(GameObject go, bool trigger, float size) where T : Collider
    {
        T c = go.AddComponent<T>();
        c.isTrigger = trigger;
        if (c is SphereCollider s) s.radius = size;
        if (c is BoxCollider b) b.size = Vector3.one * size;
        return c;
    }

    static void Title()
    {
        // basicstats lives on the title, so its Start refills the tables each time the title
        // loads, before the main scene's Prefabs read them.
        Obj("basicstats", null, typeof(basicstats));
        GameObject anchor = Obj("Anchor", null);
        Button("start", anchor, "pressstart", typeof(titlestart));
        Button("quit", anchor, "pressquit", typeof(titlestart));
        // The trial notice and the eight spirit buttons start inactive, so Game.Find cannot reach
        // them until a script activates them.
        Label("trialtext", anchor, "体験版：精霊は自動で選ばれます").active = false;
        GameObject spirits = Obj("spirits", anchor);
        spirits.active = false;
        // spirit0 to spirit7 all send choosespirit and differ only in spiritnum, equal to their
        // index.
        for (int i = 0; i < 8; i++)
            Get<titlespirit>(Button("spirit" + i, spirits, "choosespirit", typeof(titlespirit))).spiritnum = i;
    }

    static void MainScene()
    {
        // Built first, because the enemy AI, the camera and the summon button below take its
        // prefab arrays.
        Prefabs p = new Prefabs();

        // One root holds the shared values, the enemy AI with both enemy prefab arrays, and the
        // looping background music.
        GameObject scripts = Obj("scripts", null, typeof(sharevalue), typeof(enemyAI), typeof(AudioSource));
        Get<enemyAI>(scripts).enemyunit = p.enemyunits;
        Get<enemyAI>(scripts).enemyspirit = p.enemyspirits;
        AudioSource music = Get<AudioSource>(scripts);
        music.clip = new AudioClip("bgm");
        music.loop = true;
        music.Play();

        GameObject mainitems = Obj("mainitems", null);
        GameObject camera = Obj("Main Camera", mainitems, typeof(Camera), typeof(click), typeof(AudioSource));
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(27.2f, 12.06f, 10);
        camera.transform.eulerAngles = new Vector3(46.2f, 270, 0);
        Get<click>(camera).commonojisan = p.ojisan;
        Get<click>(camera).yoyaku = p.yoyaku;

        GameObject ui = Obj("mainUI", mainitems);
        foreach (string n in new[] { "mana", "regen", "targetname", "targetstats", "targetstatstitle" }) Label(n, ui);
        GameObject tabs = Obj("tabs", ui);
        GameObject bg = Obj("menu_bg", tabs);
        bg.layer = 5;
        // Both blocking colliders sit on menu_bg, start disabled and are handed to every tab, so
        // all three tabs share one pair.
        BoxCollider[] mekakusi = { Collider<BoxCollider>(bg, false, 1), Collider<BoxCollider>(bg, false, 1) };
        foreach (BoxCollider m in mekakusi) m.enabled = false;
        bg.active = false;
        // Parallel arrays: tab_tower gets t, tab_unit u and tab_spirit s as thistab; the tabs
        // stand 0.3 apart on x.
        string[] tabnames = { "tab_tower", "tab_unit", "tab_spirit" }, letters = { "t", "u", "s" };
        for (int i = 0; i < 3; i++)
        {
            GameObject tab = Button(tabnames[i], tabs, "tabclick", typeof(button_tab));
            tab.tag = "ui_tag";
            tab.transform.position = new Vector3(i * 0.3f, -100.958336f, 0.2037037f);
            button_tab b = Get<button_tab>(tab);
            b.thistab = letters[i];
            b.mekakusi1 = mekakusi[0];
            b.mekakusi2 = mekakusi[1];
        }

        GameObject tower = Menu("menu_tower", ui);
        Panel(tower);
        GameObject unit = Menu("menu_unit", ui);
        Panel(unit);
        // Eight buttons, hp_up to move_down, all call stat_upgrade, and no field is set here to
        // tell them apart beyond their names.
        foreach (string s in new[] { "hp", "attack", "as", "move" })
            foreach (string d in new[] { "_up", "_down" }) Button(s + d, unit, "stat_upgrade", typeof(unit_statbutton));
        // menu_spirit also has a child named summon, so Game.Find("summon") gives whichever active
        // one comes first, while menu_unit/summon matches only this one.
        GameObject summon = Button("summon", unit, "summon", typeof(q), typeof(AudioSource));
        Get<q>(summon).summontarget = p.units;

        GameObject spirit = Menu("menu_spirit", ui);
        Obj("bigicon", spirit, typeof(UISprite));
        // The type command sets this UIInput's text and sends editname; its label field points at
        // the child label named name.
        GameObject input = Obj("InputRangeFrom", spirit, typeof(UIInput), typeof(f));
        Get<UIInput>(input).functionName = "editname";
        Get<UIInput>(input).label = Get<UILabel>(Label("name", input));
        foreach (string n in new[] { "lv", "cost", "mode", "upp", "stat" }) Label(n, spirit);
        Label("cost_title", spirit, "召喚コスト");
        // Labelled returns the button it was given, so each chain builds the button, hangs a child
        // Label on it and then sets the script field; Slots pads the eight pods to sixteen
        // entries.
        Get<button_vh>(Labelled(Button("viewheal", spirit, "viewheal", typeof(UIImageButton), typeof(button_vh)))).spirits = Slots(p.pods);
        Labelled(Button("itemtrans", spirit, "itemtrans", typeof(UIImageButton), typeof(button_it), typeof(AudioSource)));
        Get<button_gb>(Labelled(Button("goback", spirit, "goback", typeof(UIImageButton), typeof(button_gb), typeof(AudioSource)))).Spirits = Slots(p.spirits);
        Button("summon", spirit, "summonspirit", typeof(summon_spirit));
        foreach (string n in new[] { "hp_up", "attack_up", "as_up" }) Button(n, spirit, "spirit_upgrade", typeof(spirit_statbutton));
        Icons(spirit);

        GameObject item = Menu("menu_item", ui);
        Obj("bigicon", item, typeof(UISprite));
        Label("stat", item);
        for (int i = 1; i <= 4; i++)
            Get<item_slot>(Labelled(Button("itemslot" + i, item, "selectslot", typeof(UIImageButton), typeof(item_slot)))).slotnum = i;
        for (int i = 0; i < 3; i++)
            Get<itemshop>(Labelled(Button("item" + i, item, "itemselect", typeof(UIImageButton), typeof(itemshop)))).shopnum = i;
        foreach (string n in new[] { "page", "itemname", "itemdiscription", "itemcost", "itemstock" }) Label(n, item);
        // prev and next share one script and differ only in pagepoint, -1 or +1; item slots above
        // are numbered 1 to 4 and shop entries 0 to 2.
        Get<itempagechange>(Button("prev", item, "pagechange", typeof(itempagechange))).pagepoint = -1;
        Get<itempagechange>(Button("next", item, "pagechange", typeof(itempagechange))).pagepoint = 1;
        Button("make", item, "makeitem", typeof(itemmake));
        Button("equip", item, "equipitem", typeof(item_equip));
        Button("back", item, "backbutton", typeof(item_back));

        Obj("minimap", mainitems).active = false;
        // Four root GUIText objects; Game.Show reports any with text as a text line with its
        // alpha.
        Obj("errmsg", null, typeof(GUIText), typeof(errormessage));
        Obj("ggtext", null, typeof(GUIText));
        Obj("ggmessage", null, typeof(GUIText));
        Obj("hptext", null, typeof(GUIText), typeof(guihp));

        GameObject floor = Obj("floor", null);
        floor.transform.position = new Vector3(10, -0.5f, 10);
        // A 60×1×60 box centred at (10, -0.5, 10): its top is at y 0 and it spans -20 to 40 on x
        // and z.
        Collider<BoxCollider>(floor, false, 1).size = new Vector3(60, 1, 60);
        GameObject floorarea = Obj("floorarea", null);
        int cell = 0;
        // A 4×4 board of trigger cells at 5, 8, 11 and 14; cell is read then increased, with z in
        // the inner loop, so (5,0,5) is grid0, (5,0,8) grid1 and (8,0,5) grid4.
        foreach (float x in new[] { 5f, 8, 11, 14 })
            foreach (float z in new[] { 5f, 8, 11, 14 })
            {
                GameObject g = Obj("grid" + cell++, floorarea, typeof(Renderer), typeof(grid));
                g.tag = "grid";
                g.layer = 8;
                g.transform.position = new Vector3(x, 0, z);
                Collider<BoxCollider>(g, true, 1);
                Get<Renderer>(g).material = p.gridmaterial;
                Get<Renderer>(g).enabled = false;
            }

        // The bases sit at opposite corners with a spawn point close by: player base (20,1,0) with
        // spawn (18.5,1,1.5), enemy base (0,1,20) with spawn (1.5,1,18.5).
        Base("p_base", "Player", new Vector3(20, 1, 0), "player_manastone", p);
        Base("e_base", "enemy", new Vector3(0, 1, 20), "enemy_manastone", p);
        Spawn("playerspawn", "Player", new Vector3(18.5f, 1, 1.5f));
        Spawn("enemyrespawn", "enemy", new Vector3(1.5f, 1, 18.5f));

        GameObject heal = Obj("heal", null);
        // The heal area stands at (60,0,60), outside the floor; it and its camera start inactive
        // below.
        heal.transform.position = new Vector3(60, 0, 60);
        GameObject healcenter = Obj("healcenter", heal, typeof(healrotate), typeof(AudioSource));
        // Indexes 0 to 6 and 0 to 2 are written, so healrotate's myvoice and myxtc must already
        // hold at least 7 and 3 entries.
        for (int i = 0; i < 7; i++) Get<healrotate>(healcenter).myvoice[i] = new AudioClip("voice" + i);
        for (int i = 0; i < 3; i++) Get<healrotate>(healcenter).myxtc[i] = new AudioClip("xtc" + i);
        GameObject healcamera = Obj("healcamera", healcenter, typeof(Camera));
        healcamera.transform.localPosition = new Vector3(0, 1, -3);
        healcamera.active = false;
        healcenter.active = false;
    }

    static GameObject Menu(string name, GameObject ui)
    {
        // Every menu is tagged ui_menu and starts inactive, so its buttons stay out of Game.Find's
        // reach until a script shows the menu.
        GameObject menu = Obj(name, ui, typeof(menuinfo));
        menu.tag = "ui_menu";
        menu.active = false;
        return menu;
    }

    static void Panel(GameObject menu)
    {
        // The tower and unit menus share this layout: a big icon, four labels and icon0 to icon7,
        // told apart by iconnum.
        Obj("bigicon", menu, typeof(UISprite));
        foreach (string n in new[] { "name", "discription", "stat", "cost" }) Label(n, menu);
        Icons(menu);
    }

    static void Icons(GameObject menu)
    {
        for (int i = 0; i < 8; i++) Get<icon>(Button("icon" + i, menu, "iconclick", typeof(icon))).iconnum = i;
    }

    static GameObject Labelled(GameObject button)
    {
        Label("Label", button);
        return button;
    }

    static GameObject[] Slots(GameObject[] eight)
    {
        // Entries 8 to 15 stay null, matching the sixteen spirit slots of basicstats.
        var slots = new GameObject[16];
        Array.Copy(eight, slots, 8);
        return slots;
    }

    static void Base(string name, string tag, Vector3 at, string stone, Prefabs p)
    {
        GameObject b = Obj(name, null, typeof(hitpoint), typeof(AudioSource));
        b.tag = tag;
        // Layer 19 is one of the two layers a spirit shell applies t_damage to; a base has 1000 am
        // and a solid 2-wide box.
        b.layer = 19;
        b.transform.position = at;
        Collider<BoxCollider>(b, false, 2);
        hitpoint hp = Get<hitpoint>(b);
        hp.am = 1000;
        hp.unitname = "マナストーン";
        hp.bakuhatu = p.bakuhatu;
        hp.ggclip = new AudioClip("gameover");
        hp.bakuhatuon = new AudioClip("explosion");
        Obj(stone, b, typeof(stone_rotate));
    }

    static void Spawn(string name, string tag, Vector3 at)
    {
        // A trigger sphere of radius 1 holding the @return script; capture sends carriers home by
        // these two names.
        GameObject s = Obj(name, null, typeof(@return), typeof(AudioSource));
        s.tag = tag;
        s.transform.position = at;
        Collider<SphereCollider>(s, true, 1);
    }

    /// <summary>The prefabs, their stats from basicstats' tables.</summary>
    class Prefabs
    {
        public Material yoyaku = new Material("yoyaku"), gridmaterial = new Material("grid");
        public GameObject bakuhatu = Engine.Prefab(new GameObject("bakuhatu"));
        public GameObject ojisan;
        public GameObject[] towers = new GameObject[8], units = new GameObject[8], enemyunits = new GameObject[8];
        public GameObject[] spirits = new GameObject[8], enemyspirits = new GameObject[8], pods = new GameObject[8];
        GameObject shell, b5, b3, spiritshell;

        /// <summary>
        /// Order matters: the shells must exist before Tower and Spirit put them into scripts, and
        /// basicstats.Start must already have filled its tables on the title, or the reads below
        /// throw on null arrays.
        /// </summary>
        public Prefabs()
        {
            shell = Shell("bullet", "Untagged", typeof(bullet));
            b5 = Shell("bullet_b5", "b5", typeof(bullet));
            b3 = Shell("bullet_b3_frame", "b3", typeof(bullet_b3_frame));
            spiritshell = Shell("bullet_spirit", "Untagged", typeof(bullet_spirit));
            for (int i = 0; i < 8; i++)
            {
                towers[i] = Tower(i);
                units[i] = Unit(i, "Player");
                enemyunits[i] = Unit(i, "enemy");
                spirits[i] = Spirit(i, "Player");
                enemyspirits[i] = Spirit(i, "enemy");
                pods[i] = Engine.Prefab(Obj("podspirit" + i, null, typeof(hitpoint), typeof(Animator)));
            }
            // The worker is a Player body on layer 10 with 50 am and speed 3, given the tower
            // prefabs and the yoyaku material.
            GameObject o = Body("commonojisan", 10, "Player", typeof(ojisan_stat), typeof(navi));
            Get<hitpoint>(o).am = 50;
            Get<hitpoint>(o).unitname = "作業員";
            Get<ojisan_stat>(o).tower = towers;
            Get<ojisan_stat>(o).yoyaku = yoyaku;
            Get<navi>(o).speed = 3;
            ojisan = Engine.Prefab(o);
        }

        GameObject Shell(string name, string tag, Type script)
        {
            GameObject s = Obj(name, null, script);
            s.tag = tag;
            // A b3 frame gets a radius 1.5 sphere shifted 1.5 forward, so its area lies ahead of
            // where it is placed; other shells get radius 0.3 at the centre.
            Collider<SphereCollider>(s, true, tag == "b3" ? 1.5f : 0.3f).center = tag == "b3" ? new Vector3(0, 0, 1.5f) : Vector3.zero;
            return Engine.Prefab(s);
        }

        static GameObject Body(string name, int layer, string tag, params Type[] scripts)
        {
            GameObject b = Obj(name, null, scripts);
            // hitpoint goes on after the given scripts; the body's solid sphere of radius 0.5
            // carries the layer shells test, and the hp child's TextMesh is what Game.Show lists
            // as hp.
            b.AddComponent<hitpoint>();
            b.layer = layer;
            b.tag = tag;
            Collider<SphereCollider>(b, false, 0.5f);
            Obj("hp", b, typeof(TextMesh), typeof(hpview)).transform.localPosition = new Vector3(0, 1.5f, 0);
            return b;
        }

        static GameObject Area(string name, GameObject parent, float radius, params Type[] scripts)
        {
            GameObject a = Obj(name, parent, scripts);
            a.layer = 9;
            Collider<SphereCollider>(a, true, radius);
            // Only a hitarea gets the hitarea tag, a hidden renderer and a sound source; a
            // sercharea stays a bare trigger on layer 9.
            if (name == "hitarea")
            {
                a.tag = "hitarea";
                a.AddComponent<Renderer>().enabled = false;
                a.AddComponent<AudioSource>();
            }
            return a;
        }

        GameObject Tower(int i)
        {
            GameObject t = Body("tower" + i, 11, "Untagged");
            hitpoint hp = Get<hitpoint>(t);
            hp.am = basicstats.thp[i];
            hp.attack = basicstats.tdamage_u[i];
            hp.aspeed = basicstats.tattackspeed[i];
            hp.unitname = basicstats.tname[i];
            hp.cost = basicstats.tcost[i];
            // The tower script sits on the hitarea child, whose trigger radius is the tower's
            // range.
            tower script = Get<tower>(Area("hitarea", t, basicstats.trange[i], typeof(tower)));
            script.attackspeed = basicstats.tattackspeed[i];
            // Shells cycle with the index: towers 0, 3 and 6 fire bullet, 1, 4 and 7 bullet_b5,
            // and 2 and 5 the b3 frame.
            script.shootbullet = new[] { shell, b5, b3 }[i % 3];
            return Engine.Prefab(t);
        }

        GameObject Unit(int i, string tag)
        {
            GameObject u = Body("unit" + i, 10, tag, typeof(navi));
            // Unit 0 is the only one able to carry fallen spirits.
            if (i == 0) u.AddComponent<capture>();
            hitpoint hp = Get<hitpoint>(u);
            hp.am = basicstats.uhp[i];
            hp.attack = basicstats.udamage_u[i];
            hp.aspeed = basicstats.uattackspeed[i];
            hp.move = basicstats.umovespeed[i];
            hp.cost = basicstats.ucost[i];
            hp.unitname = basicstats.uname[i];
            hp.unitnum = i;
            Get<navi>(u).speed = basicstats.umovespeed[i];
            // Unit 5 fights with robo and an Animation; each other unit uses unit and an Animator,
            // and either script gets the attack speed.
            GameObject area = Area("hitarea", u, 1.5f, i == 5 ? typeof(robo) : typeof(unit));
            if (i == 5) Get<robo>(area).attackspeed = basicstats.uattackspeed[i];
            else Get<unit>(area).attackspeed = basicstats.uattackspeed[i];
            Area("sercharea", u, 5, typeof(search));
            Obj("char", u, i == 5 ? typeof(Animation) : typeof(Animator));
            return Engine.Prefab(u);
        }

        GameObject Spirit(int i, string tag)
        {
            // Spirits get no stats here; their hitarea shoots spirit shells within radius 4, and
            // their camera rig starts off.
            GameObject s = Body("spirit" + i, 16, tag, typeof(navi), typeof(Animator));
            Get<spirit>(Area("hitarea", s, 4, typeof(spirit))).shootbullet = spiritshell;
            Area("sercharea", s, 6, typeof(search));
            GameObject center = Obj("cameracenter", s, typeof(camerarotate));
            center.transform.localPosition = new Vector3(0, 1.5f, 0);
            GameObject cam = Obj("Camera", center, typeof(Camera));
            cam.transform.localPosition = new Vector3(0, 0.5f, -3);
            cam.active = false;
            Obj("getexp", s, typeof(getexp));
            return Engine.Prefab(s);
        }
    }
}
