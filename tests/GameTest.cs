using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a fresh launch of the game: no objects, no saved prefs, the scripts' static
/// fields back to their defaults. Scenes are built the way the host builds them (see Scene).
/// </summary>
public abstract class GameTest : IDisposable
{
    protected GameTest()
    {
        Host.Reset();
        foreach (Type t in typeof(UIPlayMode).Assembly.GetTypes())
        {
            foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (!f.IsLiteral && !f.IsInitOnly && !t.ContainsGenericParameters) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
            }
        }
        Host.Scenes = Scene.BuildList;
    }

    /// <summary>A script that threw during the test fails it, though the loop went on as Unity's does.</summary>
    public void Dispose()
    {
        Assert.Empty(Host.Errors);
    }

    protected static void Run(int frames = 1)
    {
        for (int i = 0; i < frames; i++) Host.Frame();
    }

    protected static void Seconds(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds * 10); i++) Host.Frame(0.1f);
    }

    /// <summary>Runs frames until a download the scripts wait for has arrived.</summary>
    protected static void Until(Func<bool> done)
    {
        for (int i = 0; i < 1000 && !done(); i++)
        {
            Host.Frame();
            Thread.Sleep(2);
        }
    }

    protected static GameObject Go(string name, string tag = "Untagged", GameObject parent = null, float x = 0)
    {
        var go = new GameObject(name) { tag = tag };
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(x, 0, 0);
        return go;
    }

    protected static GameObject[] Objects(int n) { return Enumerable.Range(0, n).Select(i => new GameObject("Item" + i)).ToArray(); }

    protected static GameObject[] Joysticks() { return Enumerable.Range(0, 4).Select(i => Scene.Make<Image>("Joy" + i).gameObject).ToArray(); }

    protected static string FileUrl(string text)
    {
        string path = Path.GetTempFileName();
        File.WriteAllText(path, text);
        return new Uri(path).AbsoluteUri;
    }

    protected static int Money { get { return PlayerPrefs.GetInt("Money"); } }

    protected static WinLose MainCamera()
    {
        GameObject cam = Go("Camera", "MainCamera");
        cam.AddComponent<Camera>();
        return cam.AddComponent<WinLose>();
    }

    /// <summary>The player's fighter of the level and endless modes; its head is tagged Player.</summary>
    protected static Rigidbody2D Player(float x = 5)
    {
        GameObject root = Go("PlayerFighter");
        root.AddComponent<PlayerHealth>();
        root.AddComponent<move>();
        return Go("Head", "Player", root, x).AddComponent<Rigidbody2D>();
    }

    /// <summary>An enemy fighter: EnemyHealth and AI on the root, a head tagged AIBody.</summary>
    protected static GameObject Enemy(string name = "Enemy")
    {
        GameObject root = Go(name);
        root.AddComponent<EnemyHealth>();
        GameObject head = Go("Head", "AIBody", root);
        head.AddComponent<Rigidbody2D>();
        root.AddComponent<AI>()._head = head.transform;
        return root;
    }

    /// <summary>A two-player skin prefab: ten jointed parts, a shield, and every controller.</summary>
    protected static Transform Fighter(int skin)
    {
        GameObject root = Go("Skin" + skin);
        root.AddComponent<move>();
        root.AddComponent<PlayerHealth>();
        root.AddComponent<P1>().Parts2 = new Transform[10];
        root.AddComponent<P2>().Parts2 = new Transform[10];
        foreach (string part in new[] { "Head", "Hend_d_l", "Hend_u_l", "Hend_d_r", "Hend_u_r", "Leg_d_l", "Leg_u_l", "Leg_d_r", "Leg_u_r", "body_down" })
        {
            GameObject p = Go(part, "PlayerBody", root);
            p.AddComponent<SpriteRenderer>();
            p.AddComponent<HingeJoint2D>();
            p.AddComponent<Rigidbody2D>();
        }
        Go("Shield", parent: root.transform.Find("body_down").gameObject);
        return Host.Prefab(root).transform;
    }

    protected static Spawner Spawn(int skins)
    {
        Spawner s = Scene.Make<Spawner>();
        s.Skins = Enumerable.Range(0, skins).Select(Fighter).ToArray();
        s.P1S = Go("P1S").transform;
        s.P2S = Go("P2S", x: 6).transform;
        return s;
    }
}
