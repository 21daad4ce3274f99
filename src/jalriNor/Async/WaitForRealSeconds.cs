/*
 * Holds only a length in seconds; Handler.CustomC turns it into an end time.
 */
namespace jalriNor.Async
{
	/// <summary>
	/// 等待真实时间，不受Time.timeScale影响；由Handler.StartCoroutineCustom处理
	/// </summary>
	public class WaitForRealSeconds
	{
		public float seconds;

		public WaitForRealSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
