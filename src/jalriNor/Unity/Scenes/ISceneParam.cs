namespace jalriNor.Unity.Scenes
{
	/// <summary>
	/// 传给场景的参数
	/// </summary>
	public interface ISceneParam
	{
	}
}
