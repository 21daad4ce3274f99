/*
 * Exercises lookups by name in UIStyleManager, the paired key and value lists of UnityDictionary,
 * and the screen arithmetic of ScreenHelper. It also covers the find, create and destroy rules of
 * the singleton components TimelineManager and Handler, and the conversions in UnityHelper. Each
 * test starts after Engine.Reset, and StyleManager builds a style object whose children carry the
 * entries the manager looks up. Destroyed objects are tested with == null, because Unity's
 * overloaded equality, not a reference check, reports them as gone.
 */
using UnityEngine;
using Xunit;
using jalriNor.Unity;
using jalriNor.Unity.Screens;

// UIStyleManager, UnityDictionary, ScreenHelper, SingletonScript and UnityHelper.
public class UiAndHelperTests
{
    public UiAndHelperTests()
    {
        Engine.Reset();
    }

    private static GameObject StyleManager()
    {
        GameObject go = new GameObject("_UIStyleManager");
        // The object stays inactive until its children exist, so UIStyleManager's Awake and
        // OnEnable see every entry when SetActive(true) runs.
        go.SetActive(false);
        go.AddComponent<UIStyleManager>();
        GameObject red = new GameObject("red");
        red.transform.parent = go.transform;
        red.AddComponent<UIColor>().color = new Color(1, 0, 0, 1);
        GameObject ok = new GameObject("ok");
        ok.transform.parent = go.transform;
        ok.AddComponent<UISpriteName>().uiSpriteName = "btn_ok";
        UIGoName goName = ok.AddComponent<UIGoName>();
        // The go name is looked up by key, panel, not by the child's name ok.
        goName.key = "panel";
        goName.goName = "Panel_Main";
        go.SetActive(true);
        return go;
    }

    [Fact]
    public void UIStyleManagerLooksUpItsChildEntries()
    {
        StyleManager();
        UIStyleManager manager = UIStyleManager.Instance;
        Assert.Equal(new Color(1, 0, 0, 1), manager.GetColor("red"));
        Assert.Equal("btn_ok", manager.GetSpriteName("ok"));
        Assert.Equal("Panel_Main", manager.GetGoName("panel"));
        // Missing sprite and go names fall back to the key that was asked for, and a missing color
        // falls back to white.
        Assert.Equal("btn_none", manager.GetSpriteName("btn_none"));
        Assert.Equal("Panel_None", manager.GetGoName("Panel_None"));
        Assert.Equal(Color.white, manager.GetColor("none"));
    }

    [Fact]
    public void UIStyleManagerComesFromResourcesWhenTheSceneHasNone()
    {
        // The style object is registered as a resource under the same name it carries in the
        // scene. Instance must then give the manager whose object GameObject.Find returns for that
        // name.
        Engine.AddResource("_UIStyleManager", StyleManager());
        UIStyleManager manager = UIStyleManager.Instance;
        Assert.Equal("_UIStyleManager", manager.gameObject.name);
        Assert.Same(GameObject.Find("_UIStyleManager"), manager.gameObject);
        Assert.Equal("btn_ok", manager.GetSpriteName("ok"));
    }

    [Fact]
    public void UnityDictionaryAddsGetsAndRemoves()
    {
        UnityDictionary<string, int> dictionary = new UnityDictionary<string, int>();
        dictionary.Add("a", 1);
        dictionary["b"] = 2;
        // Adding an existing key replaces its value (1 becomes 3) and keeps its place, so the keys
        // stay a, b.
        dictionary.Add("a", 3);
        int value;
        Assert.True(dictionary.TryGetValue("a", out value));
        Assert.Equal(3, value);
        Assert.False(dictionary.TryGetValue("c", out value));
        Assert.Equal(2, dictionary["b"]);
        Assert.True(dictionary.ContainsKey("b"));
        Assert.Equal(new string[] { "a", "b" }, dictionary.Keys);
        Assert.Equal(new int[] { 3, 2 }, dictionary.Values);
        // Index 1 is the second key added, b, along with its value 2.
        Assert.Equal("b", dictionary.GetKey(1));
        Assert.Equal(2, dictionary.GetValue(1));
        Assert.True(dictionary.Remove("a"));
        Assert.False(dictionary.Remove("a"));
        Assert.Equal(1, dictionary.Count);
        dictionary.Clear();
        Assert.Equal(0, dictionary.Count);
    }

    [Fact]
    public void UnityDictionaryClearsKeysAndValuesOfDifferentLengths()
    {
        UnityDictionary<string, int> dictionary = new UnityDictionary<string, int>();
        dictionary.Add("a", 1);
        // The public values list gets an extra entry, leaving 1 key and 2 values. The lookup then
        // fails even for a, and afterwards both lists are empty.
        dictionary.values.Add(2);
        int value;
        Assert.False(dictionary.TryGetValue("a", out value));
        Assert.Equal(0, dictionary.Count);
        Assert.Empty(dictionary.values);
    }

    [Fact]
    public void ScreenHelperMeasuresTheScreen()
    {
        // GetDpi gives 160 before Screen.dpi is set, and returns the set value once it is 320.
        Assert.Equal(160f, ScreenHelper.GetDpi());
        Screen.dpi = 320f;
        Assert.Equal(320f, ScreenHelper.GetDpi());
        // The expected numbers match a 1280 by 720 screen: 0.5 × 1280 = 640 and 0.25 × 720 = 180.
        // The point (1000, 400) on a 4 by 2 grid of 320 by 360 cells lies in column 3, row 1,
        // counted from 0.
        Assert.Equal(640f, ScreenHelper.GetWidth(0.5f));
        Assert.Equal(180f, ScreenHelper.GetHeight(0.25f));
        Vector2 cell = ScreenHelper.PartOfScreen(new Vector2(1000, 400), new Vector2(4, 2));
        Assert.Equal(new Vector2(3, 1), cell);
    }

    [Fact]
    public void SingletonScriptFindsOrMakesItsObjectAndKeepsItOverLoadsWhenAsked()
    {
        Engine.AddLevel("Game", null);
        // An object already named _TimelineManager is used by Instance instead of a new one.
        // Handler has no such object, so one named _Handler is created.
        GameObject named = new GameObject("_TimelineManager");
        TimelineManager manager = TimelineManager.Instance;
        Assert.Same(named, manager.gameObject);
        Assert.Same(manager, TimelineManager.Instance);
        Handler handler = Handler.Instance;
        Assert.Same(GameObject.Find("_Handler"), handler.gameObject);

        Application.LoadLevelAsync("Game");
        // The level load completes in this frame. The TimelineManager goes with the old scene
        // while Handler stays, and a later Instance makes a new _TimelineManager.
        Engine.Frame(0.25f);
        Assert.True(manager == null);
        Assert.False(handler == null);
        TimelineManager made = TimelineManager.Instance;
        Assert.Same(GameObject.Find("_TimelineManager"), made.gameObject);
    }

    [Fact]
    public void SingletonScriptDestroysASecondInstanceOrItsObject()
    {
        TimelineManager first = TimelineManager.Instance;
        GameObject other = new GameObject("Other");
        // A second TimelineManager removes itself at once but leaves its object in place.
        TimelineManager second = other.AddComponent<TimelineManager>();
        Assert.True(second == null);
        Assert.False(other == null);

        // The object is made inactive again, so IsDestroyGameObject is set before the new
        // component wakes. Then the whole object goes, and the first instance remains.
        other.SetActive(false);
        other.AddComponent<TimelineManager>().IsDestroyGameObject = true;
        other.SetActive(true);
        Assert.True(other == null);
        Assert.Same(first, TimelineManager.Instance);
    }

    [Fact]
    public void UnityHelperConvertsVectorsAndLayers()
    {
        // Each component is written with two decimals and joined by underscores, and an empty
        // string parses to the zero vector.
        Assert.Equal("1.00_2.50_-3.00", UnityHelper.Vector3ToStr(new Vector3(1, 2.5f, -3)));
        Assert.Equal(new Vector3(1, 2.5f, -3), UnityHelper.StrToVector3("1.00_2.50_-3.00"));
        Assert.Equal(new Vector3(), UnityHelper.StrToVector3(""));
        Assert.Equal("0.50_4.00", UnityHelper.Vector2ToStr(new Vector2(0.5f, 4)));
        Assert.Equal(new Vector2(0.5f, 4), UnityHelper.StrToVector2("0.50_4.00"));

        // Water and UI are Unity's built-in layers 4 and 5, so 1 << 4 plus 1 << 5 = 16 + 32 = 48.
        int water = UnityHelper.Layers("Water", "UI");
        Assert.Equal(48, water);
        Assert.Equal(~48, UnityHelper.IgnoreLayers("Water", "UI"));
        LayerMask mask = new LayerMask() { value = water };
        Assert.True(UnityHelper.ContainsLayer(mask, 4));
        Assert.True(UnityHelper.ContaisLayer(mask, "UI"));
        Assert.False(UnityHelper.ContaisLayer(mask, "Default"));

        GameObject root = new GameObject("Root");
        GameObject leaf = new GameObject("Leaf");
        leaf.transform.parent = new GameObject("Branch").transform;
        leaf.transform.parent.parent = root.transform;
        // SetLayer reaches the leaf two levels below the root, so it changes every level beneath,
        // not only direct children.
        UnityHelper.SetLayer(root.transform, "Water");
        Assert.True(UnityHelper.IsLayer(leaf, "Water"));
        Assert.False(UnityHelper.IsLayer(leaf, 0));

        Assert.Equal(new Vector3(1, 2, 3), UnityHelper.Clone(new Vector3(1, 2, 3)));
        Assert.Equal(new Vector2(1, 2), UnityHelper.Clone(new Vector2(1, 2)));
        Assert.Equal(3f, UnityHelper.Clone(new Vector4() { z = 3 }).z);
        // A NaN in y alone is enough to make IsNaN true.
        Assert.True(UnityHelper.IsNaN(new Vector3(0, float.NaN, 0)));
        Assert.False(UnityHelper.IsNaN(Vector3.zero));
    }
}
