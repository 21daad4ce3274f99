/*
 * Finds or spawns a single style manager, gathers the keyed color, sprite-name and object-name
 * components beneath it in Awake, and answers lookups by key. The first Instance access searches
 * the scene for an object named _UIStyleManager. If there is none, it instantiates the Resources
 * prefab of that name and caches its component. Missing sprite or object names fall back to the
 * key itself.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class UIStyleManager : MonoBehaviour {

	private static UIStyleManager sInstance;
	private List<UIColor> uiColors ;
	private List<UISpriteName> uiSpriteNames;
	private List<UIGoName> uiGoNames;
	public static UIStyleManager Instance
	{
		get
		{
			if(sInstance == null)
			{
				GameObject resourceGo = GameObject.Find("_UIStyleManager");
				
				// There's no manager inside scene, then we instantiate the prefab
				if(resourceGo == null)
				{
					resourceGo = Instantiate(Resources.Load("_UIStyleManager")) as GameObject;
					resourceGo.name = "_UIStyleManager";
				}
				
				UIStyleManager manager = resourceGo.GetComponent<UIStyleManager>();
				sInstance = manager;
				return manager;
			}
			
			return sInstance;
		}
	}

	public virtual void Awake()
	{
		uiColors =  GetComponentsInChildren<UIColor>().ToList();
		uiSpriteNames = GetComponentsInChildren<UISpriteName>().ToList();
		uiGoNames = GetComponentsInChildren<UIGoName>().ToList();
	}

	public Color GetColor(string key)
	{
		var kv = GetUIKV(key,uiColors);
		// A missing entry gives white, which leaves a tinted widget as it is.
		if(kv == null)
			return Color.white;
		return kv.color;
	}

	public string GetSpriteName(string key)
	{
		var  kv = GetUIKV(key,uiSpriteNames);
		if(kv == null)
			return key;
		return kv.uiSpriteName;
	}

	public string GetGoName(string key)
	{
		var kv = GetUIKV(key,uiGoNames);
		if(kv == null)
			return key;
		return kv.goName;
	}

	/// <summary>
	/// Linear scan in child order, so the first component whose key matches wins and duplicate keys
	/// resolve to the earliest one; returns null when none match.
	/// </summary>
	public TUIKV GetUIKV<TUIKV>(string key,List<TUIKV> kvs)where TUIKV:AbsUIKV
	{
		for(int i=0;i<kvs.Count;i++)
		{
			TUIKV kv = kvs[i];
			if(kv.key.Equals(key))
				return kv;
		}
		return null;
	}
}
