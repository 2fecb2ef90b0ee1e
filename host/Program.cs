// The start: does the host program's part of Unity for the game's scripts. It registers the
// scenes, loads the title, runs the player loop and reads one command a line from standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Game
{
    public static void Main()
    {
        // Boot must run before any command: it sets the culture, registers the scenes and runs the
        // title's first frame, so the first command meets a started scene.
        Boot();
        string line;
        // Reading stops when a script sets Engine.quit or standard input ends, where ReadLine
        // gives null; a command's lines are printed only after its frames have run.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
            foreach (string output in Run(line)) Console.WriteLine(output);
    }

    /// <summary>Loads the title and runs its first frame.</summary>
    public static void Boot()
    {
        // Invariant culture makes float.Parse in scroll, drag and wait read a dot as the decimal
        // point, and makes the numbers Show prints look the same on any machine.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Scenes.Register();
        Engine.Reset("title");
        Engine.Frame();
    }

    /// <summary>Runs one command and at least one frame after it; returns what it prints.</summary>
    public static List<string> Run(string line)
    {
        var output = new List<string>();
        // At most three parts, so the rest of a type command keeps its spaces: "type
        // InputRangeFrom my name" gives type, InputRangeFrom and "my name".
        string[] w = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return output;
        int frames = 1;
        switch (w[0])
        {
            case "press":
                GameObject button = Find(w[1]);
                // Only a button with a UIImageButton can be refused; any other gets the message
                // named by its UIButtonMessage.
                if (button == null) output.Add("no active " + w[1]);
                else if (button.GetComponent<UIImageButton>() != null && !button.GetComponent<UIImageButton>().isEnabled) output.Add(w[1] + " is disabled");
                else button.SendMessage(button.GetComponent<UIButtonMessage>().functionName);
                break;
            case "type":
                GameObject input = Find(w[1]);
                if (input == null) { output.Add("no active " + w[1]); break; }
                input.GetComponent<UIInput>().text = w.Length > 2 ? w[2] : "";
                input.SendMessage(input.GetComponent<UIInput>().functionName);
                break;
            case "click":
                GameObject target = Find(w[1]);
                if (target == null || Camera.main == null) { output.Add("nothing to click at " + w[1]); break; }
                // Puts the mouse on the target's screen point and presses button 0; scripts see
                // the press in the frames run below.
                Input.mousePosition = Camera.main.WorldToScreenPoint(target.transform.position);
                Input.SetButton(0, true, true);
                break;
            case "key":
                Input.PressKey(w[1]);
                break;
            case "scroll":
                Input.SetAxis("Mouse ScrollWheel", float.Parse(w[1]));
                break;
            case "drag":
                // Split again without the three-part limit because drag takes four words, as in
                // "drag right 5 -3"; any word but right picks button 2.
                string[] d = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
                int b = d[1] == "right" ? 1 : 2;
                Input.SetButton(b, true, true);
                // One frame runs with the button held before it is released and the axes are set,
                // so the press and the motion fall on different frames.
                Engine.Frame();
                Input.SetButton(b, false, true);
                Input.SetAxis("Mouse X", float.Parse(d[2]));
                Input.SetAxis("Mouse Y", float.Parse(d[3]));
                break;
            case "wait":
                // Seconds become frames: if frameLength were 0.02, "wait 1" would give 50 frames,
                // and "wait 0.001" would round to 0 and be raised to 1.
                frames = Math.Max(1, (int)Math.Round(float.Parse(w[1]) / Time.frameLength));
                break;
            case "show":
                output.AddRange(Show());
                break;
            default:
                output.Add("unknown command: " + w[0]);
                break;
        }
        for (int i = 0; i < frames && !Engine.quit; i++) Engine.Frame();
        // A freshly loaded scene starts before the next command, as a player sees it first.
        while (Engine.loaded && !Engine.quit) Engine.Frame();
        return output;
    }

    public static string PathOf(GameObject go)
    {
        // Recurses up to the root, so a tab gives "mainitems/mainUI/tabs/tab_unit".
        return go.transform.parent == null ? go.name : PathOf(go.transform.parent.gameObject) + "/" + go.name;
    }

    /// <summary>The first active object whose path is PATH or ends with it.</summary>
    public static GameObject Find(string path)
    {
        // The leading slash makes the suffix match whole names: "menu_unit/summon" finds
        // mainitems/mainUI/menu_unit/summon, but "nit/summon" finds nothing; with two active
        // matches the first in SceneObjects wins.
        return Engine.SceneObjects.FirstOrDefault(g => g.activeInHierarchy && ("/" + PathOf(g)).EndsWith("/" + path));
    }

    static IEnumerable<string> Show()
    {
        foreach (GameObject g in Engine.SceneObjects.Where(o => o.activeInHierarchy).ToList())
        {
            // Blank lines inside a label become " | ", keeping each label on one output line.
            if (g.GetComponent<UILabel>() is UILabel l && l.text != "") yield return "label " + PathOf(g) + ": " + l.text.Replace("\n\n", " | ");
            if (g.GetComponent<GUIText>() is GUIText t && t.text != "") yield return "text " + PathOf(g) + " (alpha " + t.material.color.a.ToString("0.00") + "): " + t.text;
            if (g.GetComponent<TextMesh>() is TextMesh m && m.text != "") yield return "hp " + PathOf(g) + ": " + m.text;
            if (g.GetComponent<Camera>() is Camera c && c.enabled) yield return "camera " + PathOf(g) + " at " + g.transform.position;
            // Only root objects tagged Player or enemy that carry a hitpoint are listed as field
            // entries, with their remaining am.
            if ((g.tag == "Player" || g.tag == "enemy") && g.transform.parent == null && g.GetComponent<hitpoint>() is hitpoint h)
                yield return "field " + g.name + " (" + g.tag + ") layer " + g.layer + " at " + g.transform.position + " am " + h.am;
        }
    }
}
