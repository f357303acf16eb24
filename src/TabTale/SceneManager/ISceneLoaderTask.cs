/*
 * Task with progress that is tied to a scene name.
 */
namespace TabTale.SceneManager
{
	public interface ISceneLoaderTask : IProgress, ITask
	{
		string SceneName { get; }
	}
}
