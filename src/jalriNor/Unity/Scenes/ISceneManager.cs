/*
 * A marker interface for scene managers; it declares no members.
 */
namespace jalriNor.Unity.Scenes
{
	public interface ISceneManager
	{
	}
}
