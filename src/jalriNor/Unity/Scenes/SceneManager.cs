/*
 * Singleton that loads Unity levels asynchronously, with an optional intermediate loading scene,
 * and keeps per-scene ISceneParam values keyed by scene name. LoadLevelAsync starts
 * LoadLevelAsyncC on Handler.Instance. The coroutine raises isLoading, runs onStart, polls the
 * load while reporting progress, then clears isLoading and runs onFinish.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using jalriNor.Cs;
using jalriNor.Unity;
using jalriNor.Unity.Scenes;

namespace jalriNor.Unity.Scenes
{
    public class SceneManager : Singleton<SceneManager>, ISceneManager
    {
		private bool isLoading;
		private string targetSceneName;
		/// <summary>
		/// Lives in the singleton, so params survive level loads until overwritten.
		/// </summary>
		private Dictionary<string, ISceneParam> sceneParams = new Dictionary<string, ISceneParam>();

		public ISceneParam GetSceneParam(string sceneName)
		{
			ISceneParam param = null;
			// Null when no param was set for that name.
			sceneParams.TryGetValue(sceneName, out param);
			return param;
		}

		public void SetSceneParam(string sceneName, ISceneParam sceneParam)
		{
			sceneParams[sceneName] = sceneParam;
		}

        public int GetCurrentSceneId()
        {
            return Application.loadedLevel;
        }

        public string GetCurrentSceneName()
        {
            return Application.loadedLevelName;
        }

		/// <summary>
		/// 获取目标场景名
		/// </summary>
		public string GetTargetSceneName()
		{
			return this.targetSceneName;
		}

		public bool IsLoading()
		{
			return isLoading;
		}

        /// <summary>
        /// 异步加载关卡
        /// </summary>
        public void LoadLevelAsync(string targetLevelName, string loadingLevelName = null, Action onStart = null, Action<float> onProgress = null, Action onFinish = null)
        {
			// Resets any slowed or paused time scale before loading.
			Time.timeScale = 1f;
			this.targetSceneName = targetLevelName;
            if (string.IsNullOrEmpty(loadingLevelName))
            {
                Handler.Instance.StartCoroutine(LoadLevelAsyncC(targetLevelName, onStart, onProgress, onFinish));
            }
            else
            {
                // Two stages: the loading scene loads without callbacks, and only its finish
                // starts the target load, which gets the caller's callbacks. targetSceneName names
                // the final target throughout.
                Handler.Instance.StartCoroutine(LoadLevelAsyncC(loadingLevelName, null, null, delegate()
                {
                    Handler.Instance.StartCoroutine(LoadLevelAsyncC(targetLevelName, onStart, onProgress, onFinish));
                }));
            }
        }

        public IEnumerator LoadLevelAsyncC(string targetLevelName, Action onStart = null, Action<float> onProgress = null, Action onFinish = null)
        {
			isLoading = true;

            // Each callback is wrapped, so an exception is logged and the load continues.
            try
            {
                if (onStart != null)
                {
                    onStart();
                }
            }
            catch (Exception e)
            {
                jalriNor.Devs.Logger.E(e);
            }

			// Gives onStart's changes one frame before the load begins.
			yield return null;

            AsyncOperation asyncOperation = Application.LoadLevelAsync(targetLevelName);

			// Waits until the operation reports done and Unity no longer flags a level load,
			// passing progress on each frame.
			while (!asyncOperation.isDone || Application.isLoadingLevel) {
				try
				{
					if (onProgress != null)
					{
						onProgress(asyncOperation.progress);
					}
				}
				catch (Exception e)
				{
					jalriNor.Devs.Logger.E(e);
				}
				
				yield return 0;
			}

			isLoading = false;

            try
            {
                if (onFinish != null)
                {
                    onFinish();
                }
            }
            catch (Exception e)
            {
                jalriNor.Devs.Logger.E(e);
            }
        }
    }
}
