using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part of a Unity scene: objects with their components, and each script's unset fields
/// given what a scene would hold (a child object per GameObject or UI field, empty arrays and strings).
/// </summary>
public static class Scene
{
    public static readonly string[] BuildList = { "GetCountry", "MainMenu", "1P", "2P", "LevelSelect", "Level1", "Level2", "InvMode", "Multiplayer", "Bonus" };

    public static T Make<T>(string name = null, GameObject parent = null) where T : Component, new()
    {
        var go = new GameObject(name ?? typeof(T).Name);
        if (parent != null) go.transform.parent = parent.transform;
        return Wire(go.AddComponent<T>());
    }

    public static T Wire<T>(T c) where T : Component
    {
        foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (f.GetValue(c) != null) continue;
            Type t = f.FieldType;
            if (t.IsArray) f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
            else if (t == typeof(GameObject)) f.SetValue(c, Child(c, f.Name));
            else if (t.Namespace == "UnityEngine.UI") f.SetValue(c, Child(c, f.Name).AddComponent(t));
            else if (t == typeof(string)) f.SetValue(c, "");
        }
        return c;
    }

    static GameObject Child(Component c, string name)
    {
        var go = new GameObject(name);
        go.transform.parent = c.transform;
        return go;
    }

    static Component AddComponent(this GameObject go, Type t)
    {
        return (Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(t).Invoke(go, null);
    }

    /// <summary>Scene 0: the country lookup, pointed at a local JSON file, and the analytics object.</summary>
    public static GetCountry FirstLaunch(string countryFile, params string[] codes)
    {
        new GameObject("GoogleAnalytics").AddComponent<GoogleAnalyticsV3>();
        GetCountry g = Make<GetCountry>();
        g.linq = new Uri(Path.GetFullPath(countryFile)).AbsoluteUri;
        g.LoadedScene = "MainMenu";
        g.Codes = codes;
        g.PanelQ.SetActive(false);
        return g;
    }

    /// <summary>Scene 1: the menu, its music, the money label and one shop item.</summary>
    public static MainMenu MainMenu()
    {
        MainMenu menu = Make<MainMenu>();
        menu.myNameText = new[] { Make<Text>("NameLabel") };
        var sound = new GameObject("Sound");
        sound.AddComponent<AudioSource>();
        BGM bgm = sound.AddComponent<BGM>();
        bgm.menu = new AudioClip("гл меню");
        bgm.lvl = new AudioClip("уровни");
        Make<Text>("Money").gameObject.AddComponent<Money>();
        MainMenuBoosterBTN shield = Make<MainMenuBoosterBTN>("ShieldBTN");
        shield.myName = "shield";
        shield.myCost = 800;
        return menu;
    }
}
