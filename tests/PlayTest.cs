// What the tests share. The engine, src/'s singletons and static events are shared state, so the
// tests run one at a time and each starts the example on an empty engine.
using System.Collections.Generic;
using UnityEngine;
using UnityStandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class PlayTest
{
    protected readonly List<string> log = new List<string>();

    protected PlayTest()
    {
        Game.Start(null);
        Application.logMessageReceived += (text, stack, type) => log.Add(text);
    }

    /// <summary>Commands as the player types them into the example.</summary>
    protected static void Do(params string[] commands)
    {
        foreach (string command in commands) Game.Do(command);
    }

    /// <summary>Loads the scene now, and runs its first frame unless the test has set it up first.</summary>
    protected static void Load(string scene, bool firstFrame = true)
    {
        Engine.Load(scene);
        if (firstFrame) Engine.Step();
    }

    protected static GameObject Go(string name) { return GameObject.Find(name); }
    protected static T Find<T>() where T : Object { return Object.FindObjectOfType<T>(); }
    protected bool Logged(string text) { return log.Exists(line => line.Contains(text)); }
}
