/*
 * Loads assets by path, either from Resources or, when the path carries the remote prefix, from an
 * AssetBundle file, and optionally instantiates them. The Async methods pick a loader through
 * NewObjectLoader and hand the result to a callback. Both loaders finish before Load returns, so
 * the callback runs synchronously or not at all. The synchronous helpers go straight to Resources.
 */
using System;
using UnityEngine;
using jalriNor.Cs;
using jalriNor.Unity;

namespace jalriNor.Unity.Res
{
	public class ResManager
	{
	    /// <summary>
	    /// These are the path prefixes read by NewObjectLoader. The local one is stripped before
	    /// Resources.Load, and the remote one marks a bundle.object path.
	    /// </summary>
	    public const string PREFIX_LOCAL = "l://";
	    public const string PREFIX_REMOTE = "r://";

        public static UnityEngine.Object Load(string path)
        {
            return Resources.Load(path);
        }

        /// <summary>
        /// Returns null when nothing is found or the asset is not a T.
        /// </summary>
        public static T Load<T>(string path) where T : UnityEngine.Object
        {
            return Resources.Load(path) as T;
        }

        /// <summary>
        /// The non-generic callback makes T UnityEngine.Object, so any found asset is passed on.
        /// </summary>
        public static void LoadAsync(string path, Action<UnityEngine.Object> onLoaded)
        {
            AbsObjectLoader loader = NewObjectLoader(path);
            loader.Load(onLoaded);
        }

        public static void LoadAsync<T>(string path, Action<T> onLoaded) where T : UnityEngine.Object
        {
            AbsObjectLoader loader = NewObjectLoader(path);
            loader.Load(onLoaded);
        }

        public static void InstantiateAsync(string path, Action<UnityEngine.Object> onLoaded)
        {
            // onLoaded fires only with a fresh instance; for a missing asset it is never called.
            LoadAsync(path, delegate(UnityEngine.Object obj)
            {
                if (obj != null)
                {
                    UnityEngine.Object instance = GameObject.Instantiate(obj);
                    if (onLoaded != null)
                    {
                        onLoaded(instance);
                    }
                }
            });
        }

        public static void InstantiateAsync<T>(string path, Action<T> onLoaded) where T : UnityEngine.Object
        {
            LoadAsync<T>(path, delegate(T obj)
            {
                if (obj != null)
                {
                    T instance = GameObject.Instantiate(obj) as T;
                    if (onLoaded != null)
                    {
                        onLoaded(instance);
                    }
                }
            });
        }

        /// <summary>
        /// Returns the component on the prefab asset itself, not on a scene instance; it is null if
        /// the path holds no GameObject or the component is absent.
        /// </summary>
        public static T LoadComponent<T>(string path) where T : UnityEngine.Component
        {
            UnityEngine.GameObject obj = Resources.Load(path) as UnityEngine.GameObject;
            if (obj != null)
            {
                return obj.GetComponent<T>();
            }
            return null;
        }

        public static void Unload(UnityEngine.Object assetToUnload)
        {
            Resources.UnloadAsset(assetToUnload);
        }

        public static void UnloadUnusedAssets()
        {
            Resources.UnloadUnusedAssets();
        }

		/// <summary>
		/// A missing asset makes Load return null, and GameObject.Instantiate throws on a null
		/// original.
		/// </summary>
		public static UnityEngine.Object Instantiate(string path)
		{
			return GameObject.Instantiate(Load(path));
		}

        public static T Instantiate<T>(string path) where T : UnityEngine.Object
        {
            return GameObject.Instantiate(Load(path)) as T;
        }

		public static T InstantiateComponent<T>(string path) where T : UnityEngine.Component
		{
			UnityEngine.GameObject original = Load<UnityEngine.GameObject>(path);
			return InstantiateComponent<T>(original);
		}

		/// <summary>
		/// The clone is parented like orig and set to orig's world position and rotation; a null
		/// orig throws.
		/// </summary>
		public static T InstantiateComponent<T>(UnityEngine.GameObject orig) where T : UnityEngine.Component
		{
			UnityEngine.GameObject instantiate = GameObject.Instantiate(orig) as UnityEngine.GameObject;
			instantiate.transform.parent = orig.transform.parent;
			instantiate.transform.position = orig.transform.position;
			instantiate.transform.rotation = orig.transform.rotation;
			return instantiate.GetComponent<T>();
		}

		public static UnityEngine.Component InstantiateComponent(string path, Type type)
		{
			UnityEngine.GameObject original = Load<UnityEngine.GameObject>(path);
			return InstantiateComponent(original, type);
		}

		public static UnityEngine.Component InstantiateComponent(UnityEngine.GameObject orig, Type type)
		{
			UnityEngine.GameObject instantiate = GameObject.Instantiate(orig) as UnityEngine.GameObject;
			instantiate.transform.parent = orig.transform.parent;
			instantiate.transform.position = orig.transform.position;
			instantiate.transform.rotation = orig.transform.rotation;
			return instantiate.GetComponent(type);
		}

		/// <summary>
		/// 依据不同的类型，获取对应的ObjectLoader
		/// </summary>
		public static AbsObjectLoader NewObjectLoader(string path)
		{
			AbsObjectLoader loader = null;
			if (path.Contains(PREFIX_REMOTE))
			{
				loader = new RemoteObjectLoader(path);
			}
			else
			{
				loader = new LocalObjectLoader(path);
			}
			return loader;
		}

        /// <summary>
        /// 对象加载器
        /// </summary>
        public abstract class AbsObjectLoader
        {
            /// <summary>
            /// Set from the raw argument by the base constructor. LocalObjectLoader then replaces
            /// it with the prefix removed, while RemoteObjectLoader keeps the prefix.
            /// </summary>
            public string path;

            public AbsObjectLoader()
            {
            }

			public AbsObjectLoader(string path)
			{
				this.path = path;
			}

            public abstract void Load<T>(Action<T> onLoaded) where T : UnityEngine.Object;
        }

		/// <summary>
		/// 本地对象
		/// </summary>
		public class LocalObjectLoader : AbsObjectLoader
		{
			public LocalObjectLoader(string path) :base(path)
			{
				this.path = path.Replace(PREFIX_LOCAL, string.Empty);
			}

			public override void Load<T>(Action<T> onLoaded)
			{
				UnityEngine.Object obj = Resources.Load(path);
				if (obj != null)
				{
					// The cast throws InvalidCastException when the asset is not a T; a missing
					// asset skips the callback.
					onLoaded((T)obj);
				}
			}
		}

		/// <summary>
		/// 远端对象
		/// </summary>
		public class RemoteObjectLoader : AbsObjectLoader
        {
			public string assetBundleName;
			public string objName;

			public RemoteObjectLoader(string path) :base (path)
			{
				string[] splits = path.Replace(PREFIX_REMOTE, string.Empty).Split('.');
				assetBundleName = splits[0];
				objName = splits[1];
			}

			public override void Load<T>(Action<T> onLoaded)
			{
				// Reads the bundle file synchronously from persistentDataPath, e.g.
				// persistentDataPath + "/fx".
				AssetBundle bundle = AssetBundle.CreateFromFile(Application.persistentDataPath + "/" + assetBundleName);
				if (bundle != null)
				{
					UnityEngine.Object obj = bundle.Load(objName);
					// Unload(false) releases the bundle but keeps objects already loaded from it,
					// so obj stays usable.
					bundle.Unload(false);
					if (obj != null)
					{
						onLoaded((T)obj);
					}
				}
			}

        }
	}
}
