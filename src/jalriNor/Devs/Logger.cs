/*
 * Passes a caught exception straight to Unity's Debug.LogException.
 */
using System;
using UnityEngine;

namespace jalriNor.Devs
{
	public class Logger
	{
		public static void E(Exception e)
		{
			Debug.LogException(e);
		}
	}
}
