using System.Text.RegularExpressions;
using UnityEngine;
using jalriNor.Cs;

namespace jalriNor.Unity
{
	/// <summary>
	/// Android版本，读自SystemInfo.operatingSystem，如"Android OS 4.4.2 / API-19 (KOT49H/...)"
	/// </summary>
	public class AndroidManager : Singleton<AndroidManager>
	{
		/// <summary>
		/// 高于Android 2.3（API 10）；非Android系统为true
		/// </summary>
		public bool IsHigherThan23()
		{
			return GetApiLevel() > 10;
		}

		/// <summary>
		/// 高于Android 5.0（API 21）；非Android系统为true
		/// </summary>
		public bool IsHigherThan50()
		{
			return GetApiLevel() > 21;
		}

		private int GetApiLevel()
		{
			Match match = Regex.Match(SystemInfo.operatingSystem, @"^Android.*API-(\d+)");
			return match.Success ? int.Parse(match.Groups[1].Value) : int.MaxValue;
		}
	}
}
