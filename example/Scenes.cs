// The scenes that src/ loads, built as Unity would load them: the fewest objects, components and
// references that their scripts look up or are handed, the inspector values a scene would set,
// blank placeholders for art, and each Button wired to the handler it calls in the scene.
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityStandIn;

public static partial class Scenes
{
    /// <summary>Registers every scene, the splash first; the splash loads sceneName (null: its default).</summary>
    public static void Register(string sceneName)
    {
        Engine.Register("Scene_Splash", () =>
        {
            SplashScreen splash = Add<SplashScreen>("Splash");
            if (sceneName != null) splash._sceneName = sceneName;
        });
        Engine.Register("Scene_Menu", Menu);
        Engine.Register("Scene_Tutorial", Tutorial);
        Engine.Register("Scene_Gameplay", Gameplay);
        Engine.Register("Scene_MainMenu", MainMenu);
        Engine.Register("Scene_LevelSelection", LevelSelection);
        Engine.Register("Scene_GameplayMonster", GameplayMonster);
        Engine.Register("Scene_FreeRoam", FreeRoam);
    }

    private static GameObject Go(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        go.tag = tag;
        go.SetActive(active);
        return go;
    }

    private static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component
    {
        return Go(name, parent, active).AddComponent<T>();
    }

    private static Button Btn(string name, GameObject parent, params UnityAction[] onClick)
    {
        Button button = Add<Button>(name, parent);
        foreach (UnityAction call in onClick) button.onClick.AddListener(call);
        return button;
    }

    private static Text Label(string name, GameObject parent, string text = "")
    {
        Text label = Add<Text>(name, parent);
        label.text = text;
        return label;
    }

    private static T Collider<T>(GameObject go, bool trigger) where T : Collider
    {
        T c = go.AddComponent<T>();
        c.isTrigger = trigger;
        return c;
    }

    private static AudioClip Clip(string name) { return new AudioClip { name = name }; }
    private static AudioClip[] Clips(string name, int count) { return Enumerable.Range(0, count).Select(i => Clip(name + i)).ToArray(); }
    private static Texture2D Blank(string name) { return new Texture2D(100, 100) { name = name }; }
}
