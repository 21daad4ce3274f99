/*
 * Base MonoBehaviour for loading screens: holds a defaultLoading string, an overridable Start, and
 * LoadingHandled, which reports false unless overridden.
 */
using UnityEngine;

namespace jalriNor.Unity.Scenes
{
    public abstract class AbsSceneLoading : MonoBehaviour
    {
		public string defaultLoading;
		
        public virtual void Start()
        {
            // 子类的Start方法有调用，切记
        }

		public virtual bool LoadingHandled()
		{
			return false;
		}
    }
}
