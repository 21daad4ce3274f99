/*
 * Classifies the device once, lazily on the first GetSysLevel read, from Android version checks on
 * AndroidManager and the screen size. The Is... properties compare against that cached level.
 */
using UnityEngine;
using jalriNor.Unity;

namespace jalriNor.Unity
{
	/// <summary>
	/// 系统信息管理器
	/// </summary>
	public class SysInfoManager
	{
		public enum SysLevel
		{
			Low,
			Mid,
			High
		}

		private static bool sInited;
		private static SysLevel sSysLevel;

	    private static string sLowDeviceModels = "samsung GT-S5360,Sony ST26i";
	    private static string sLowGraphicsDeviceName = string.Empty;
	    private static string sLowProcessorType = "ARMv6-compatible processor";
		
		public static SysLevel GetSysLevel
		{
			get
			{
				if (!sInited)
				{
					// sInited is set first, so the level is computed once.
					sInited = true;
					Init();
				}
				return sSysLevel;
			}
		}

	    public static bool IsSysLevelHighOrMid
	    {
	        get
	        {
	            return IsSysLevelHigh || IsSysLevelMid;
	        }
	    }

        public static bool IsSysLevelHigh
        {
            get
            {
                return GetSysLevel == SysLevel.High;
            }
        }

        public static bool IsSysLevelMid
        {
            get
            {
                return GetSysLevel == SysLevel.Mid;
            }
        }

		private static void Init()
		{
			// Starts at High and only drops to Low; Init assigns no other level. E.g. a device
			// failing IsHigherThan23 with 800x480 gets Low, while at 1280x720 it stays High.
			sSysLevel = SysLevel.High;
			// if android 2.3 ==> low
			if (!AndroidManager.Instance.IsHigherThan23())
			{
				if (Screen.width <= 854 || Screen.height <= 480)
				{
					sSysLevel = SysLevel.Low;
					return;
				}
			}
			
			if (!AndroidManager.Instance.IsHigherThan50())
			{
				if (Screen.width > 1280 && Screen.height <= 800)
				{
					return;
				}
			}
		}
	}
}
