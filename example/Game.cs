// The example's part of Unity: it starts the game and carries out the player's commands. The
// tests drive it the same way.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using UnityStandIn;

/// <summary>
/// Runs the game from text commands for the program and for the tests. Start must come first: it
/// resets the engine and loads the splash. Each Do then turns one command into one or more engine
/// frames.
/// </summary>
public static class Game
{
    /// <summary>
    /// Set by the quit command and by Application.quitting. The wait loop and Program's read loop
    /// both stop once it is true.
    /// </summary>
    public static bool quit;
    /// <summary>
    /// Trigger contacts that a touch began and no leave has ended yet. Each pair is held once, in
    /// either order. Frame sends both sides OnTriggerStay while the pair lasts.
    /// </summary>
    private static readonly List<(Collider a, Collider b)> contacts = new List<(Collider, Collider)>();

    /// <summary>An empty engine with every scene registered, then the splash, which loads sceneName (null: its default).</summary>
    public static void Start(string sceneName, string prefsFile = null)
    {
        Engine.Reset();
        PlayerPrefs.Open(prefsFile);
        // quit and contacts are static and outlive a run, so they are cleared before the splash
        // loads.
        quit = false;
        contacts.Clear();
        Application.quitting += () => quit = true;
        Scenes.Register(sceneName);
        Engine.Load("Scene_Splash");
    }

    public static void Do(string line)
    {
        // Splitting with empty entries removed means "tap   Play" is still two words. An empty or
        // all-space line gives the command "" and does nothing.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string command = w.Length > 0 ? w[0] : "";
        // Each command checks its word count. A known command with the wrong count falls through
        // to the help line.
        if (command == "tap" && w.Length == 2) Tap(w[1]);
        else if (command == "key" && w.Length == 2)
        {
            // A key is held down for one frame and released in the next, so scripts that poll
            // input see both the press and the release.
            Input.Press(w[1]);
            Frame();
            Input.Release(w[1]);
            Frame();
        }
        else if (command == "axis" && w.Length >= 3) CrossPlatformInputManager.SetAxis(string.Join(" ", w, 1, w.Length - 2), float.Parse(w[w.Length - 1], CultureInfo.InvariantCulture));
        else if ((command == "touch" || command == "leave") && w.Length == 3) Frame(() => Touch(w[1], w[2], command == "touch"));
        else if (command == "wait" && w.Length == 2)
        {
            // Seconds become a frame count by rounding seconds / Engine.FrameTime. With a frame
            // time of 0.02, "wait 1" runs 50 frames and "wait 0.005" runs none. The loop stops
            // early once quit is set.
            for (int i = (int)Math.Round(float.Parse(w[1], CultureInfo.InvariantCulture) / Engine.FrameTime); i > 0 && !quit; i--) Frame();
        }
        else if (command == "look") Look();
        else if (command == "quit") quit = true;
        else if (command != "") Console.WriteLine("commands: tap NAME, key NAME, axis NAME VALUE, touch A B, leave A B, wait SECONDS, look, quit");
    }

    /// <summary>A frame with the player's input in it; while time runs, the colliders in a trigger contact get OnTriggerStay.</summary>
    private static void Frame(Action input = null)
    {
        Engine.Step(() =>
        {
            // A pair is dropped as soon as either object is inactive in the hierarchy.
            // Deactivating an object therefore ends its contacts without any OnTriggerExit.
            contacts.RemoveAll(c => !c.a.gameObject.activeInHierarchy || !c.b.gameObject.activeInHierarchy);
            // While timeScale is 0, contacts are kept but get no OnTriggerStay.
            if (Time.timeScale > 0f)
                foreach ((Collider a, Collider b) in contacts.ToArray())
                {
                    a.gameObject.SendMessage("OnTriggerStay", b);
                    b.gameObject.SendMessage("OnTriggerStay", a);
                }
            // The input runs after the stay messages. A contact begun by touch therefore gets its
            // first OnTriggerStay in the next frame.
            if (input != null) input();
        });
    }

    private static void Tap(string name)
    {
        Frame(() =>
        {
            // The lookup runs inside the frame, so it sees the scene as it stands in that step.
            GameObject go = GameObject.Find(name);
            Button button = go != null ? go.GetComponent<Button>() : null;
            // A button that exists but is not interactable, such as a locked level, is reported as
            // missing, and its listeners don't run.
            if (button != null && button.interactable) button.onClick.Invoke();
            else Console.WriteLine("(no active, interactable button " + name + ")");
        });
    }

    /// <summary>Contact begins (touch) or ends (leave): a trigger contact if either collider is a trigger, else a collision.</summary>
    private static void Touch(string a, string b, bool begin)
    {
        GameObject ga = GameObject.Find(a), gb = GameObject.Find(b);
        Collider ca = ga != null ? ga.GetComponent<Collider>() : null, cb = gb != null ? gb.GetComponent<Collider>() : null;
        if (ca == null || cb == null)
        {
            // When both names are missing, only the first is reported.
            Console.WriteLine("(no active collider " + (ca == null ? a : b) + ")");
            return;
        }
        bool trigger = ca.isTrigger || cb.isTrigger;
        // Any earlier record of the pair, in either order, is removed first. A repeated touch
        // therefore leaves exactly one entry, and a leave removes it.
        contacts.RemoveAll(c => c.a == ca && c.b == cb || c.a == cb && c.b == ca);
        if (trigger && begin) contacts.Add((ca, cb));
        string message = (trigger ? "OnTrigger" : "OnCollision") + (begin ? "Enter" : "Exit");
        // Trigger messages carry the other Collider, and collision messages carry a Collision
        // built around it.
        ga.SendMessage(message, trigger ? (object)cb : new Collision(cb));
        gb.SendMessage(message, trigger ? (object)ca : new Collision(ca));
    }

    private static void Look()
    {
        // The cursor part is printed only when the cursor is locked or confined, or hidden. It
        // says "shown" only when the cursor is visible and not Locked.
        Console.WriteLine("scene " + Engine.SceneName + (Time.timeScale == 0f ? ", time stopped" : "")
            + (Cursor.lockState != CursorLockMode.None || !Cursor.visible ? ", cursor " + Cursor.lockState + (Cursor.visible && Cursor.lockState != CursorLockMode.Locked ? " shown" : " hidden") : ""));
        foreach (GameObject go in Engine.Roots()) Show(go.transform, "  ");
        foreach (var d in GUI.drawn)
            Console.WriteLine("  GUI " + (d.text != null ? "label \"" + d.text + "\"" : "texture " + d.texture?.name) + " alpha " + d.color.a.ToString("0.00", CultureInfo.InvariantCulture) + " depth " + d.depth);
    }

    private static void Show(Transform t, string indent)
    {
        // An inactive object hides its whole subtree, because its children are never visited.
        if (!t.gameObject.activeSelf) return;
        Text text = t.GetComponent<Text>();
        Graphic graphic = t.GetComponent<Graphic>();
        // Colour, position and scale are printed only when they differ from white, zero and one.
        Console.WriteLine(indent + t.name + (text != null ? " \"" + text.text + "\"" : "") + (graphic != null && !graphic.color.Equals(Color.white) ? " " + graphic.color : "")
            + (t.localPosition != Vector3.zero ? " at " + t.localPosition : "") + (t.localScale != Vector3.one ? " scale " + t.localScale : ""));
        foreach (Transform child in t) Show(child, indent + "  ");
    }
}
