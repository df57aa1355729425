using System;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// The engine stand-in is static, so tests run one at a time. Each test starts from an empty
// engine with the start's own scenes registered.
public abstract class GameTest
{
    protected GameTest()
    {
        Engine.Clear();
        Scenes.Register();
    }

    protected static void Load(string scene)
    {
        Application.LoadLevel(scene);
        Engine.Frame();
    }

    protected static void Run(int frames, params string[] keys)
    {
        for (int i = 0; i < frames; i++)
            Engine.Frame(keys);
    }

    // Runs frames with these keys held until the condition holds; false if it never did.
    protected static bool RunUntil(Func<bool> condition, int most, params string[] keys)
    {
        for (int i = 0; i < most && !condition(); i++)
            Engine.Frame(keys);
        return condition();
    }

    protected static void Click(string label)
    {
        Engine.Frame(null, label);
    }

    protected static bool Shows(string kind, string text)
    {
        return Engine.Gui.Contains((kind, text));
    }

    protected static T Find<T>() where T : Object
    {
        return (T)Object.FindObjectOfType(typeof(T));
    }

    protected static GameObject Player
    {
        get { return GameObject.FindGameObjectWithTag("Player"); }
    }

    protected static Stats PlayerStats
    {
        get { return Find<Setting>().playerStats; }
    }

    protected static GameObject[] Enemies
    {
        get { return GameObject.FindGameObjectsWithTag("Enemy"); }
    }

    protected static T Script<T>(GameObject g) where T : Component
    {
        return (T)g.GetComponent(typeof(T));
    }
}
