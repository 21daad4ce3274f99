/*
 * MonoBehaviour singleton base: Instance finds or creates a GameObject named "_" plus the type
 * name and makes sure it carries the component. Awake keeps the first instance and destroys later
 * ones.
 */
using UnityEngine;

namespace jalriNor.Unity
{
    public class SingletonScript<TInstance> : MonoBehaviour where TInstance : SingletonScript<TInstance>
    {
        protected static TInstance sInstance;

        public bool IsDontDestroy;
        public bool IsDestroyGameObject;

        public static TInstance Instance
        {
            get
            {
                // Unity's overloaded null check also treats a destroyed instance as null, so a new
                // one is found or created.
                if (sInstance == null)
                {
                    GameObject ins = GameObject.Find("_" + typeof(TInstance).Name);
                    if (ins == null)
                    {
                        ins = new GameObject("_" + typeof (TInstance).Name);
                    }
                    var component = ins.GetComponent<TInstance>();
                    if (component == null)
                    {
                        component = ins.AddComponent<TInstance>();
                    }
                    sInstance = component;
                    return component;
                }
                else 
                {
                    return sInstance;
                }
            }
        }

        public virtual void Awake()
        {
            if (sInstance == null || sInstance == this)
            {
                sInstance = this as TInstance;
            }
            else
            {
				// Removes the whole duplicate GameObject or just this component, and the return
				// below skips DontDestroyOnLoad for it.
				if (IsDestroyGameObject)
				{
					GameObject.Destroy(this.gameObject);
				}
                else
                {
                    GameObject.Destroy(this);
                }
                
                return;
            }
			
			if (IsDontDestroy == true)
			{
				GameObject.DontDestroyOnLoad(this.gameObject);
			}
        }
    }
}
