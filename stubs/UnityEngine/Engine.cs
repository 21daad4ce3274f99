// A plain stand-in for the Unity engine, not the engine: frames, coroutines, levels, resources and
// the device, with only the members the project calls. Engine is the host's side: it says what
// Unity's editor and player would (resources, levels, bundles) and runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<Object> loaded = new List<Object>();
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<AsyncOperation> loads = new List<AsyncOperation>();
        internal static Dictionary<string, Object> resources = new Dictionary<string, Object>();
        internal static Dictionary<string, AssetBundle> bundles = new Dictionary<string, AssetBundle>();
        internal static List<string> levels = new List<string>();
        internal static List<Action> levelBuilders = new List<Action>();
        internal static double realtime;

        /// <summary>
        /// Empties the scene and forgets all that the host gave, as a fresh start of the player.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
            {
                Object.Destroy(go);
            }
            loaded.Clear();
            coroutines.Clear();
            loads.Clear();
            resources.Clear();
            bundles.Clear();
            levels.Clear();
            levelBuilders.Clear();
            realtime = 0;
            Time.timeScale = 1f;
            Application.loadedLevel = 0;
            Application.loadedLevelName = string.Empty;
            PlayerPrefs.prefs.Clear();
            Screen.width = 1280;
            Screen.height = 720;
            Screen.dpi = 0;
            SystemInfo.operatingSystem = string.Empty;
            Random.random = new System.Random(0);
        }

        /// <summary>
        /// Puts an asset where Resources.Load finds it; a GameObject leaves the scene, as a prefab.
        /// </summary>
        public static void AddResource(string path, Object asset)
        {
            resources[path] = MakeAsset(asset);
        }

        /// <summary>
        /// Puts an asset bundle file, holding the objects by name, at path.
        /// </summary>
        public static void AddBundle(string path, params Object[] assets)
        {
            AssetBundle bundle = new AssetBundle();
            foreach (Object asset in assets)
            {
                bundle.assets[asset.name] = MakeAsset(asset);
            }
            bundles[path] = bundle;
        }

        private static Object MakeAsset(Object asset)
        {
            GameObject go = asset as GameObject;
            if (go != null)
            {
                objects.Remove(go);
                foreach (Transform child in go.transform.children)
                {
                    MakeAsset(child.gameObject);
                }
            }
            return asset;
        }

        /// <summary>
        /// Adds a level to the build; build makes its objects when it loads.
        /// </summary>
        public static void AddLevel(string name, Action build)
        {
            levels.Add(name);
            levelBuilders.Add(build);
        }

        /// <summary>
        /// Runs one frame that lasts the given real seconds: a pending level load ends, then each
        /// coroutine steps whose wait is over, those at WaitForEndOfFrame last.
        /// </summary>
        public static void Frame(float seconds)
        {
            realtime += seconds;
            if (loads.Count > 0)
            {
                AsyncOperation operation = loads[0];
                loads.RemoveAt(0);
                LoadLevel(operation.level);
                operation.progress = 1f;
                operation.isDone = true;
            }
            StepAll(false);
            StepAll(true);
        }

        private static void LoadLevel(int level)
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (go.transform.parent == null && !go.dontDestroyOnLoad)
                {
                    Object.Destroy(go);
                }
            }
            Application.loadedLevel = level;
            Application.loadedLevelName = levels[level];
            if (levelBuilders[level] != null)
            {
                levelBuilders[level]();
            }
        }

        private static void StepAll(bool endOfFrame)
        {
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (coroutine.done || (coroutine.current is WaitForEndOfFrame) != endOfFrame)
                {
                    continue;
                }
                AsyncOperation operation = coroutine.current as AsyncOperation;
                Coroutine inner = coroutine.current as Coroutine;
                if ((operation == null || operation.isDone) && (inner == null || inner.done))
                {
                    Step(coroutine);
                }
            }
        }

        internal static void Step(Coroutine coroutine)
        {
            // Only a destroyed owner ends a coroutine here; Unity also ends coroutines when the
            // owner's GameObject is deactivated, which this stub ignores.
            if (coroutine.owner != null && coroutine.routine.MoveNext())
            {
                coroutine.current = coroutine.routine.Current;
                return;
            }
            coroutine.done = true;
            coroutines.Remove(coroutine);
        }
    }

    public class YieldInstruction
    {
    }

    public class WaitForEndOfFrame : YieldInstruction
    {
    }

    public class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object current;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal int level;

        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
    }

    public static class Time
    {
        /// <summary>
        /// Stored but read by nothing in this stub, which has no scaled clock; in Unity it scales
        /// Time.time and Time.deltaTime.
        /// </summary>
        public static float timeScale = 1f;

        public static float realtimeSinceStartup
        {
            // Advances only when Engine.Frame adds seconds, so it stands still between frames,
            // unlike Unity, where it follows the wall clock.
            get { return (float)Engine.realtime; }
        }
    }

    public static class Application
    {
        public static int loadedLevel;
        public static string loadedLevelName = string.Empty;
        public static string persistentDataPath = "Persistent";

        public static bool isLoadingLevel
        {
            get { return Engine.loads.Count > 0; }
        }

        public static AsyncOperation LoadLevelAsync(string levelName)
        {
            int level = Engine.levels.IndexOf(levelName);
            if (level < 0)
            {
                Debug.LogError("Level '" + levelName + "' couldn't be loaded because it has not been added to the build settings.");
                return null;
            }
            AsyncOperation operation = new AsyncOperation();
            operation.level = level;
            Engine.loads.Add(operation);
            return operation;
        }
    }

    public static class Resources
    {
        public static Object Load(string path)
        {
            Object asset;
            Engine.resources.TryGetValue(path, out asset);
            return asset;
        }

        // The stand-in keeps its assets in memory only, so there is nothing to free.
        public static void UnloadAsset(Object assetToUnload)
        {
        }

        /// <summary>
        /// Frees nothing and returns an operation that is already done, whereas Unity unloads
        /// unused assets in the background and finishes later.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets()
        {
            AsyncOperation operation = new AsyncOperation();
            operation.isDone = true;
            return operation;
        }
    }

    public class AssetBundle : Object
    {
        internal Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static AssetBundle CreateFromFile(string path)
        {
            AssetBundle bundle;
            Engine.bundles.TryGetValue(path, out bundle);
            return bundle;
        }

        public Object Load(string name)
        {
            Object asset;
            assets.TryGetValue(name, out asset);
            return asset;
        }

        /// <summary>
        /// Empty: the argument is ignored and nothing is released, while Unity frees the bundle
        /// and, given true, also destroys the objects loaded from it.
        /// </summary>
        public void Unload(bool unloadAllLoadedObjects)
        {
        }
    }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
        public static float dpi;
    }

    public static class SystemInfo
    {
        /// <summary>
        /// A settable field that keeps whatever the host gives it, unlike Unity's read-only
        /// property describing the running system.
        /// </summary>
        public static string operatingSystem = string.Empty;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Held in memory only and lost when the process ends, unlike Unity, which keeps prefs
        /// between runs.
        /// </summary>
        internal static Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static bool HasKey(string key)
        {
            return prefs.ContainsKey(key);
        }

        public static int GetInt(string key)
        {
            object value;
            return prefs.TryGetValue(key, out value) && value is int ? (int)value : 0;
        }

        public static void SetInt(string key, int value)
        {
            prefs[key] = value;
        }

        public static string GetString(string key)
        {
            object value;
            return prefs.TryGetValue(key, out value) && value is string ? (string)value : string.Empty;
        }
    }

    public static class Debug
    {
        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
        }

        public static void LogException(Exception exception)
        {
            Console.Error.WriteLine(exception);
        }
    }
}
