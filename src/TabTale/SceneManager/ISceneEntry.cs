/*
 * Scene entry that exposes a Done flag.
 */
namespace TabTale.SceneManager
{
	public interface ISceneEntry
	{
		bool Done { get; }
	}
}
