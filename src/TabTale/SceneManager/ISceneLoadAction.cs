/*
 * Named load step that gives an IEnumerator factory and a float progress.
 */
using System;
using System.Collections;

namespace TabTale.SceneManager
{
	public interface ISceneLoadAction
	{
		Func<IEnumerator> Action { get; }
		float Progress { get; }
		string Name { get; }
	}
}
