/*
 * Keeps one T per type argument, built by new T() at the first Instance read.
 */
namespace jalriNor.Cs
{
	/// <summary>
	/// 普通类的单例，第一次使用时创建
	/// </summary>
	public class Singleton<T> where T : new()
	{
		private static T sInstance;

		public static T Instance
		{
			get
			{
				if (sInstance == null)
				{
					sInstance = new T();
				}
				return sInstance;
			}
		}
	}
}
