/*
 * Screen metric helpers: a DPI with a fallback, sizes as a fraction of the screen, and a lookup of
 * which grid cell a point falls in.
 */
using UnityEngine;
using jalriNor.Cs;

namespace jalriNor.Unity.Screens
{
	public class ScreenHelper
	{
		public static float GetDpi()
		{
			// Screen.dpi is 0 when unknown, so 160 is used instead.
			return Screen.dpi == 0? 160 : Screen.dpi;
		}

		public static float GetWidth(float percent)
		{
			return Screen.width * percent;
		}
		
		public static float GetHeight(float percent)
		{
			return Screen.height * percent;
		}

        /// <summary>
        /// 屏幕划分成多少部分进行定位
        /// </summary>
        public static Vector2 PartOfScreen(Vector2 position, Vector2 partCount)
        {
            return PartOfScreen(position.x, position.y, (int)partCount.x, (int)partCount.y);
        }
        public static Vector2 PartOfScreen(float x, float y, Vector2 partCount)
        {
            return PartOfScreen(x, y, (int)partCount.x, (int)partCount.y);
        }

        public static Vector2 PartOfScreen(Vector2 position, int xCount, int yCount)
        {
            return PartOfScreen(position.x, position.y, xCount, yCount);
        }
        public static Vector2 PartOfScreen(float x, float y, int xCount, int yCount)
        {
            // Integer division: on 1920x1080 split 4x3, cells are 480x360, so (1000, 400) is cell
            // (2, 1). A count of 0 throws DivideByZeroException.
            int sWidth = Screen.width;
            int sHeight = Screen.height;

            int partWidth = sWidth / xCount;
            int partHeight = sHeight / yCount;

            int xPart = (int)(x / partWidth);
            int yPart = (int)(y / partHeight);

            return new Vector2(xPart, yPart);
        }
	}
}
