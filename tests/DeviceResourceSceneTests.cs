/*
 * Sets up device descriptions and checks the level SysInfoManager derives from them, then the
 * components that act on that level. The same values also decide which scripts ScriptActivator
 * enables and which materials ShaderWarmUp clones. ResManager is checked for direct loads and for
 * callback loads from Resources paths and from asset bundles registered with Engine. SceneManager
 * is checked for a load that passes through a loading level. Each test starts from Engine.Reset,
 * which xUnit runs through the constructor before every test, and time moves only through
 * Engine.Frame calls of 0.25 s.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;
using jalriNor.Unity;
using jalriNor.Unity.Res;
using jalriNor.Unity.Scenes;

// The device level, ScriptActivator, ShaderWarmUp, ResManager and SceneManager.
public class DeviceResourceSceneTests
{
    /// <summary>
    /// Empty implementation of ISceneParam, used only to check that SetSceneParam hands back the
    /// same instance.
    /// </summary>
    private class Param : ISceneParam
    {
    }

    public DeviceResourceSceneTests()
    {
        Engine.Reset();
        // The private static flag is set back to false by reflection, and the loops below do the
        // same before each new device, so every case is set up with the flag false.
        typeof(SysInfoManager).GetField("sInited", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
    }

    /// <summary>
    /// Writes the three inputs the level tests vary: operating system text and screen width and
    /// height in pixels.
    /// </summary>
    private static void Device(string operatingSystem, int width, int height)
    {
        SystemInfo.operatingSystem = operatingSystem;
        Screen.width = width;
        Screen.height = height;
    }

    [Fact]
    public void OldAndroidWithSmallScreenIsLow()
    {
        Device("Android OS 2.3.6 / API-10 (GINGERBREAD/XXLF2)", 800, 480);
        Assert.Equal(SysInfoManager.SysLevel.Low, SysInfoManager.GetSysLevel);
    }

    [Fact]
    public void NewerAndroidOrLargeScreenOrOtherSystemIsHigh()
    {
        // Three cases are expected to be high: Android 4.4 at 800 by 480, Android 2.3 at 1280 by
        // 800 (i == 1 picks height 800), and Windows at 800 by 480. Compared with the Low case
        // above, only the version, the screen or the system changes.
        string[] systems = { "Android OS 4.4.2 / API-19 (KOT49H/A536)", "Android OS 2.3.6 / API-10 (GINGERBREAD)", "Windows 10  (10.0.0) 64bit" };
        int[] widths = { 800, 1280, 800 };
        for (int i = 0; i < systems.Length; i++)
        {
            typeof(SysInfoManager).GetField("sInited", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
            Device(systems[i], widths[i], i == 1 ? 800 : 480);
            Assert.True(SysInfoManager.IsSysLevelHigh, systems[i]);
        }
    }

    [Fact]
    public void ScriptActivatorEnablesItsScriptOnHighDevicesOnly()
    {
        foreach (bool high in new bool[] { true, false })
        {
            typeof(SysInfoManager).GetField("sInited", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
            // The first pass expects the script enabled, and the second, an Android 2.3 device at
            // 800 by 480, expects it to stay disabled.
            Device(high ? string.Empty : "Android OS 2.3.6 / API-10", 800, 480);
            GameObject go = new GameObject("Fx");
            // The object stays inactive while its components are added, so the script field is set
            // before Unity runs Awake and OnEnable on SetActive(true).
            go.SetActive(false);
            yXUITag script = go.AddComponent<yXUITag>();
            script.enabled = false;
            go.AddComponent<ScriptActivator>().script = script;
            go.SetActive(true);
            Assert.Equal(high, script.enabled);
        }
    }

    [Fact]
    public void ShaderWarmUpInstantiatesTheMaterialsOfTheDeviceLevel()
    {
        // A low device, so of the two lists only pathsLow is expected to be instantiated.
        Device("Android OS 2.3.6 / API-10", 800, 480);
        Engine.AddResource("Mat/High", new Material() { name = "High" });
        Engine.AddResource("Mat/Low", new Material() { name = "Low" });
        GameObject go = new GameObject("WarmUp");
        go.SetActive(false);
        ShaderWarmUp warmUp = go.AddComponent<ShaderWarmUp>();
        warmUp.pathsHigh = new List<string>() { "Mat/High" };
        warmUp.pathsLow = new List<string>() { "Mat/Low" };
        go.SetActive(true);
        List<string> names = new List<string>();
        foreach (UnityEngine.Object material in UnityEngine.Object.FindObjectsOfType(typeof(Material)))
        {
            names.Add(material.name);
        }
        // Both loaded materials plus one clone of the low one, with no High(Clone). The array is
        // compared in order, so the assertion relies on the order FindObjectsOfType returns.
        Assert.Equal(new string[] { "High", "Low", "Low(Clone)" }, names.ToArray());
    }

    [Fact]
    public void ResManagerLoadsAndInstantiates()
    {
        GameObject prefab = new GameObject("Box");
        prefab.AddComponent<yXUITag>();
        Engine.AddResource("Ui/Box", prefab);
        // Load returns the registered object itself, while Instantiate gives a copy named with
        // Unity's (Clone) suffix.
        Assert.Same(prefab, ResManager.Load("Ui/Box"));
        Assert.Same(prefab, ResManager.Load<GameObject>("Ui/Box"));
        Assert.Same(prefab.GetComponent<yXUITag>(), ResManager.LoadComponent<yXUITag>("Ui/Box"));
        Assert.Equal("Box(Clone)", ResManager.Instantiate("Ui/Box").name);
        Assert.NotNull(ResManager.Instantiate<GameObject>("Ui/Box").GetComponent<yXUITag>());

        GameObject original = new GameObject("Original");
        original.transform.parent = new GameObject("Parent").transform;
        original.transform.position = new Vector3(1, 2, 3);
        original.transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
        original.AddComponent<yXUITag>();
        // InstantiateComponent takes a scene object, not a path. The copy must be a new object
        // under the same parent, with the same world position and rotation.
        yXUITag copy = ResManager.InstantiateComponent<yXUITag>(original);
        Assert.NotSame(original, copy.gameObject);
        Assert.Same(original.transform.parent, copy.transform.parent);
        Assert.Equal(original.transform.position, copy.transform.position);
        Assert.Equal(original.transform.rotation, copy.transform.rotation);
        // No assertion follows, so the test only needs these two calls to return without throwing.
        ResManager.Unload(prefab);
        ResManager.UnloadUnusedAssets();
    }

    [Fact]
    public void ResManagerLoadsAsyncFromResourcesAndAssetBundles()
    {
        Engine.AddResource("Ui/Box", new GameObject("Box"));
        Engine.AddBundle(Application.persistentDataPath + "/ui", new GameObject("button"));
        List<string> names = new List<string>();
        ResManager.LoadAsync("l://Ui/Box", delegate(UnityEngine.Object obj) { names.Add(obj.name); });
        ResManager.InstantiateAsync<GameObject>("l://Ui/Box", delegate(GameObject obj) { names.Add(obj.name); });
        ResManager.LoadAsync("r://ui.button", delegate(UnityEngine.Object obj) { names.Add(obj.name); });
        ResManager.InstantiateAsync("r://ui.button", delegate(UnityEngine.Object obj) { names.Add(obj.name); });
        // This is checked right after the calls with no Engine.Frame, so all four callbacks must
        // already have run, in call order.
        Assert.Equal(new string[] { "Box", "Box(Clone)", "button", "button(Clone)" }, names.ToArray());
    }

    [Fact]
    public void ResManagerGivesNothingForAResourceThatIsNotThere()
    {
        Engine.AddBundle(Application.persistentDataPath + "/ui", new GameObject("button"));
        Assert.Null(ResManager.Load("Ui/None"));
        Assert.Null(ResManager.LoadComponent<yXUITag>("Ui/None"));
        int calls = 0;
        // Three misses: a Resources path that was never registered, an asset absent from an
        // existing bundle, and a bundle (sounds) that was never registered. None of them may reach
        // its callback.
        ResManager.LoadAsync("l://Ui/None", delegate(UnityEngine.Object obj) { calls++; });
        ResManager.InstantiateAsync("r://ui.none", delegate(UnityEngine.Object obj) { calls++; });
        ResManager.LoadAsync("r://sounds.button", delegate(UnityEngine.Object obj) { calls++; });
        Assert.Equal(0, calls);
    }

    [Fact]
    public void SceneManagerLoadsTheLoadingLevelThenTheTarget()
    {
        List<string> built = new List<string>();
        // Game, the third level added, is expected below to have scene id 2.
        Engine.AddLevel("Menu", null);
        Engine.AddLevel("Loading", delegate() { built.Add("Loading"); });
        Engine.AddLevel("Game", delegate() { built.Add("Game"); });
        SceneManager manager = SceneManager.Instance;
        Param param = new Param();
        manager.SetSceneParam("Game", param);
        Assert.Same(param, manager.GetSceneParam("Game"));
        Assert.Null(manager.GetSceneParam("Menu"));

        List<string> calls = new List<string>();
        // The start callback records the current scene name when it runs, which shows that the
        // loading level is current by then.
        manager.LoadLevelAsync("Game", "Loading", delegate() { calls.Add("start " + manager.GetCurrentSceneName()); },
            delegate(float progress) { calls.Add("progress"); }, delegate() { calls.Add("finish"); });
        Assert.Equal("Game", manager.GetTargetSceneName());
        Assert.True(manager.IsLoading());
        // Eight frames of 0.25 s make two seconds. In every frame IsLoading must stay true exactly
        // until the finish callback has run.
        for (int i = 0; i < 8; i++)
        {
            Engine.Frame(0.25f);
            Assert.Equal(!calls.Contains("finish"), manager.IsLoading());
        }
        Assert.Equal(new string[] { "Loading", "Game" }, built.ToArray());
        // Start, progress and finish are each expected once over these frames.
        Assert.Equal(new string[] { "start Loading", "progress", "finish" }, calls.ToArray());
        Assert.Equal("Game", manager.GetCurrentSceneName());
        Assert.Equal(2, manager.GetCurrentSceneId());
        Assert.False(manager.IsLoading());
    }

    [Fact]
    public void SceneManagerLogsAThrowingCallbackAndLoadsTheTargetAtOnceWithoutLoadingLevel()
    {
        Engine.AddLevel("Loading", null);
        Engine.AddLevel("Game", null);
        StringWriter log = new StringWriter();
        TextWriter error = Console.Error;
        Console.SetError(log);
        try
        {
            // No loading level is given and the start callback throws. The message is expected in
            // Console.Error, the target is expected current after two frames, and nothing may
            // propagate out of the frames.
            SceneManager.Instance.LoadLevelAsync("Game", null, delegate() { throw new InvalidOperationException("broken start"); });
            Engine.Frame(0.25f);
            Engine.Frame(0.25f);
        }
        finally
        {
            // Console.Error is restored even if a frame throws, so later tests do not write into
            // this StringWriter.
            Console.SetError(error);
        }
        Assert.Contains("broken start", log.ToString());
        Assert.Equal("Game", SceneManager.Instance.GetCurrentSceneName());
        Assert.False(SceneManager.Instance.IsLoading());
    }
}
