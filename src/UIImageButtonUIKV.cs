/*
 * Keyed style components: each holds a color, an object name, a sprite name or four button sprite
 * names under a key that falls back to its GameObject's name in Awake.
 */
using UnityEngine;

[System.Serializable]
public class AbsUIKV:MonoBehaviour
{
	public string key;

	public virtual void Awake()
	{
		if(string.IsNullOrEmpty(key))
			key = gameObject.name;
	}
}

[System.Serializable]
public class UIColor:AbsUIKV
{
	public Color color = Color.white;
}

[System.Serializable]
public class UIGoName:AbsUIKV
{
	public string goName;
}

[System.Serializable]
public class UIImageButtonName:AbsUIKV
{
	public string normalSprite;
	public string hoverSprite;
	public string pressedSprite;
	public string disabledSprite;
}

[System.Serializable]
public class UISpriteName:AbsUIKV
{
	public string uiSpriteName;
}
