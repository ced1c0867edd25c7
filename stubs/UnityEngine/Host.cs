// Stand-in for the Unity engine: the player loop, scene loading and Instantiate's deep copy. The host
// (the example or a test) gives the build list of scenes and a callback that builds a scene's objects,
// then runs frames with Host.Frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>The build list of scene names, in build order.</summary>
        public static string[] Scenes = new string[0];
        /// <summary>Called with a scene's name after it is loaded, to build its objects.</summary>
        public static Action<string> BuildScene;
        /// <summary>Packages the Android device stand-in reports as installed.</summary>
        public static readonly HashSet<string> InstalledPackages = new HashSet<string>();
        /// <summary>Exceptions a script threw; Unity logs them and goes on, and so does this loop.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();

        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static int pendingScene = -1;

        /// <summary>A fresh start: no objects, no saved prefs, default settings.</summary>
        public static void Reset()
        {
            foreach (GameObject g in roots.ToList()) DestroyNow(g);
            destroyQueue.Clear();
            coroutines.Clear();
            Errors.Clear();
            InstalledPackages.Clear();
            pendingScene = -1;
            PlayerPrefs.DeleteAll();
            Time.timeScale = 1;
            Time.deltaTime = 0;
            Application.Reset();
            Input.axes.Clear();
            Random.InitState(0);
        }

        /// <summary>Marks an object the host made as a prefab: it is not part of the scene.</summary>
        public static GameObject Prefab(GameObject go)
        {
            go.prefab = true;
            return go;
        }

        /// <summary>Loads a scene now, as the engine does at the end of a frame.</summary>
        public static void Open(int index)
        {
            pendingScene = -1;
            foreach (GameObject g in roots.ToList())
            {
                if (!g.kept) DestroyNow(g);
            }
            Application.loadedLevel = index;
            Application.loadedLevelName = index >= 0 && index < Scenes.Length ? Scenes[index] : "";
            BuildScene?.Invoke(Application.loadedLevelName);
        }

        public static void Open(string name) { Open(Array.IndexOf(Scenes, name)); }

        /// <summary>Runs one frame that lasts the given seconds: Start where due, FixedUpdate, Update,
        /// coroutines, then destroys and a scene load asked for during the frame.</summary>
        public static void Frame(float seconds = 0.02f)
        {
            Time.deltaTime = seconds * Time.timeScale;
            List<MonoBehaviour> live = SceneObjects().SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour b in live)
            {
                if (Runs(b) && !b.started)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }
            foreach (MonoBehaviour b in live) if (Runs(b)) Call(b, "FixedUpdate");
            foreach (MonoBehaviour b in live) if (Runs(b)) Call(b, "Update");
            foreach (Coroutine c in coroutines.ToList())
            {
                if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) coroutines.Remove(c);
                else if (!(c.routine.Current is WWW w) || w.isDone)
                {
                    if (!Step(c)) coroutines.Remove(c);
                }
            }
            foreach (Object o in destroyQueue.ToList()) DestroyNow(o);
            destroyQueue.Clear();
            if (pendingScene >= 0) Open(pendingScene);
        }

        static bool Runs(MonoBehaviour b)
        {
            return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
        }

        internal static bool Step(Coroutine c)
        {
            try
            {
                return c.routine.MoveNext();
            }
            catch (Exception e)
            {
                Log(e);
                return false;
            }
        }

        static void Call(MonoBehaviour b, string method)
        {
            MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (m != null) Call(b, m, null);
        }

        internal static void Call(Component c, MethodInfo m, object[] args)
        {
            try
            {
                m.Invoke(c, args);
            }
            catch (TargetInvocationException e)
            {
                Log(e.InnerException);
            }
        }

        static void Log(Exception e)
        {
            Errors.Add(e);
            Console.WriteLine(e);
        }

        /// <summary>Objects of the scene in hierarchy order: not destroyed, not prefabs.</summary>
        internal static IEnumerable<GameObject> SceneObjects()
        {
            var list = new List<GameObject>();
            foreach (GameObject g in roots.ToList())
            {
                if (!g.prefab && !g.destroyed) Collect(g.transform, list);
            }
            return list;
        }

        /// <summary>The components of type T on the scene's active objects, in hierarchy order.</summary>
        internal static IEnumerable<T> Active<T>()
        {
            return SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>();
        }

        static void Collect(Transform t, List<GameObject> list)
        {
            list.Add(t.gameObject);
            foreach (Transform c in t.children) Collect(c, list);
        }

        internal static GameObject GameObjectOf(Object o)
        {
            return o as GameObject ?? ((Component)o).gameObject;
        }

        static void DestroyNow(Object o)
        {
            if (o is Component c && !(o is Transform))
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                return;
            }
            GameObject g = GameObjectOf(o);
            if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
            roots.Remove(g);
            MarkDestroyed(g.transform);
        }

        static void MarkDestroyed(Transform t)
        {
            t.gameObject.destroyed = true;
            foreach (Component c in t.gameObject.components) c.destroyed = true;
            foreach (Transform child in t.children) MarkDestroyed(child);
        }

        /// <summary>A deep copy of the object's tree: each copy gets its own arrays, and references
        /// into the copied tree point at the copies.</summary>
        internal static T Clone<T>(T original) where T : Object
        {
            GameObject source = GameObjectOf(original);
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyTree(source, map);
            copy.name = source.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map.ToList())
            {
                if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
            }
            return (T)map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag, active = source.active };
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.rotation = source.transform.rotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                map[c] = copy.Attach((Component)Activator.CreateInstance(c.GetType(), true));
            }
            foreach (Transform child in source.transform.children)
            {
                CopyTree(child.gameObject, map).transform.parent = copy.transform;
            }
            return copy;
        }

        static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
            {
                if (t == typeof(MonoBehaviour)) continue;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    f.SetValue(to, MapValue(f.GetValue(from), map));
                }
            }
        }

        static object MapValue(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object copy) ? copy : o;
            if (value is Array a)
            {
                var array = (Array)a.Clone();
                for (int i = 0; i < array.Length; i++) array.SetValue(MapValue(a.GetValue(i), map), i);
                return array;
            }
            return value;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadScene(int sceneBuildIndex) { Host.pendingScene = sceneBuildIndex; }
        public static void LoadScene(string sceneName) { Host.pendingScene = Array.IndexOf(Host.Scenes, sceneName); }
    }
}
