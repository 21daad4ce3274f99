/*
 * Wraps a routine so that a yielded WaitForRealSeconds becomes a frame-by-frame wait on
 * realtimeSinceStartup. Every other yielded value passes to the engine unchanged.
 */
using System.Collections;
using UnityEngine;
using jalriNor.Async;

namespace jalriNor.Unity
{
	/// <summary>
	/// 为非MonoBehaviour的类运行协程，切换场景时保留
	/// </summary>
	public class Handler : SingletonScript<Handler>
	{
		public override void Awake()
		{
			IsDontDestroy = true;
			base.Awake();
		}

		/// <summary>
		/// 运行协程；遇到WaitForRealSeconds时按真实时间等待，不受Time.timeScale影响
		/// </summary>
		public Coroutine StartCoroutineCustom(IEnumerator routine)
		{
			return StartCoroutine(CustomC(routine));
		}

		private IEnumerator CustomC(IEnumerator routine)
		{
			while (routine.MoveNext())
			{
				WaitForRealSeconds wait = routine.Current as WaitForRealSeconds;
				if (wait == null)
				{
					yield return routine.Current;
					continue;
				}
				// For example, a 2 s wait yielded at 3 s lets the routine resume on the first
				// frame at or after 5 s.
				float endTime = Time.realtimeSinceStartup + wait.seconds;
				while (Time.realtimeSinceStartup < endTime)
				{
					yield return null;
				}
			}
		}
	}
}
