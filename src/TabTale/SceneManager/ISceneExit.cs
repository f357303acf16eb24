/*
 * Exposes a factory for the scene's exit-sequence IEnumerator.
 */
using System;
using System.Collections;

namespace TabTale.SceneManager
{
	public interface ISceneExit
	{
		Func<IEnumerator> ExitSequence { get; }
	}
}
