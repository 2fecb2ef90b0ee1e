using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as README's start command does and drives it with its commands.</summary>
public abstract class Play : System.IDisposable
{
    protected readonly List<string> log = new List<string>();

    protected Play()
    {
        Engine.log = log.Add;
        Game.Boot();
    }

    /// <summary>No script threw along the way (the stand-in logs it and goes on, as Unity does).</summary>
    public void Dispose() { Assert.DoesNotContain(log, l => l.Contains("Exception: ")); }

    protected List<string> Do(params string[] commands)
    {
        var output = new List<string>();
        foreach (string c in commands) output.AddRange(Game.Run(c));
        return output;
    }

    /// <summary>The trial start: spirit 0 ready, the main scene loaded.</summary>
    protected void StartMatch() { Do("press start"); }

    /// <summary>Runs the game a tenth of a second at a time until the condition holds.</summary>
    protected bool Until(System.Func<bool> condition, float seconds)
    {
        for (float t = 0; t < seconds; t += 0.1f)
        {
            if (condition()) return true;
            Do("wait 0.1");
        }
        return condition();
    }

    protected static GameObject Field(string name)
    {
        return Engine.SceneObjects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
    }

    protected static GameObject Active(string path) { return Game.Find(path); }

    /// <summary>A script in the scene, active or not.</summary>
    protected static T Script<T>(string path) where T : Component
    {
        return Engine.SceneObjects.First(g => Game.PathOf(g).EndsWith(path)).GetComponent<T>();
    }

    protected static string Label(string path) { return Active(path).GetComponent<UILabel>().text; }
    protected static string Message() { return GameObject.Find("errmsg").guiText.text; }
}
