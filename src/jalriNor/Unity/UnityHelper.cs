/*
 * Static helpers for converting vectors to and from underscore-separated text, building and
 * testing layer masks, setting a layer down a hierarchy, copying vectors and checking for NaN.
 */
using System;
using UnityEngine;

namespace jalriNor.Unity
{
    public class UnityHelper
    {
        public const char SPLIT_COMMA = ',';
        public const char SPLIT_UNDERLINE = '_';

	    public static string Vector3ToStr(Vector3 v)
	    {
	        System.Text.StringBuilder sb = new System.Text.StringBuilder();
	        // Two decimals per component with '_' between, e.g. (1, 2.5, -3) gives
	        // "1.00_2.50_-3.00". Formatting and float.Parse both follow the current culture.
	        sb.Append(v.x.ToString("0.00"));
	        sb.Append(SPLIT_UNDERLINE);
	        sb.Append(v.y.ToString("0.00"));
	        sb.Append(SPLIT_UNDERLINE);
	        sb.Append(v.z.ToString("0.00"));
	        return sb.ToString();
	    }

	    public static Vector3 StrToVector3(string str)
	    {
	        Vector3 v3 = new Vector3();
	        // Null or empty text yields Vector3.zero; fewer than three parts throws
	        // IndexOutOfRangeException.
	        if (!string.IsNullOrEmpty(str))
	        {
	            string[] ss = str.Split(SPLIT_UNDERLINE);
	            v3.x = float.Parse(ss[0]);
	            v3.y = float.Parse(ss[1]);
	            v3.z = float.Parse(ss[2]);
	        }
	        return v3;
	    }



	    public static string Vector2ToStr(Vector2 v)
	    {
	        System.Text.StringBuilder sb = new System.Text.StringBuilder();
	        sb.Append(v.x.ToString("0.00"));
	        sb.Append(SPLIT_UNDERLINE);
	        sb.Append(v.y.ToString("0.00"));
	        return sb.ToString();
	    }

	    public static Vector2 StrToVector2(string str)
	    {
	        Vector2 v2 = new Vector2();
	        // Requires a non-empty string with two parts: null throws NullReferenceException, and
	        // empty text gives a FormatException.
	        string[] ss = str.Split(SPLIT_UNDERLINE);
	        v2.x = float.Parse(ss[0]);
	        v2.y = float.Parse(ss[1]);
	        return v2;
	    }

	    public static int IgnoreLayers(params string[] layerNames)
		{
			int ignoreLayer = 0;
			for (int i = 0; i < layerNames.Length; i++)
			{
				// & 0x1f keeps the shift in 0..31, and an unknown name gives -1, which maps to bit
				// 31. E.g. layers 8 and 9 set 0x300, and the inverse keeps every other layer.
				ignoreLayer |= 1 << (LayerMask.NameToLayer(layerNames[i]) & 0x1f);
			}
			return ~ignoreLayer;
		}
		public static int Layers(params string[] layerNames)
		{
			int layers = 0;
			for (int i = 0; i < layerNames.Length; i++)
			{
				// Same bits as IgnoreLayers but not inverted, so the mask selects only the named
				// layers.
				layers |= 1 << (LayerMask.NameToLayer(layerNames[i]) & 0x1f);
			}
			return layers;
		}

		
		public static void SetLayer(Transform trans, string layer)
		{
			SetLayer(trans, LayerMask.NameToLayer(layer));
		}

		public static void SetLayer(Transform trans, int layer)
		{
			// Recurses depth-first, so every descendant gets the layer too.
			trans.gameObject.layer = layer;
			for (int i = 0; i < trans.GetChildCount(); i++)
			{
				SetLayer(trans.GetChild(i), layer);
			}
		}
		
		public static bool IsLayer(GameObject go, string layer)
		{
			return IsLayer(go, LayerMask.NameToLayer(layer));
		}
		
		public static bool IsLayer(GameObject go, int layer)
		{
			return go.layer == layer;
		}
		
		public static bool ContaisLayer(LayerMask layerMask, string layerName)
		{
			return ContainsLayer(layerMask, LayerMask.NameToLayer(layerName));
		}
		
		public static bool ContainsLayer(LayerMask layerMask, int layer)
		{
			// E.g. mask 0x300 contains layer 8 (0x100) but not layer 10.
			return ((layerMask.value & (1 << layer)) != 0);
		}

		public static Vector4 Clone(Vector4 item)
		{
		    // Vectors are structs, so this returns the same as plain assignment would.
		    return new Vector4()
		    {
                x = item.x,
                y = item.y,
                z = item.z,
                w = item.w
		    };
		}

		public static Vector3 Clone(Vector3 item)
		{
		    return new Vector3()
		           {
		               x = item.x,
		               y = item.y,
		               z = item.z
		           };
		}

		public static Vector2 Clone(Vector2 item)
		{
		    return new Vector2()
		           {
		               x = item.x,
		               y = item.y
		           };
		}

        public static bool IsNaN(Vector3 vector3)
        {
            // True if any one component is NaN.
            return float.IsNaN(vector3.x) || float.IsNaN(vector3.y) || float.IsNaN(vector3.z);
        }
	    
    }
}
