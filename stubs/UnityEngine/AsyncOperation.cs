// Stand-in for UnityEngine.AsyncOperation (Unity engine): a scene load finishing on a later frame; yielding it waits until isDone.
namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		internal string m_SceneName;
		internal int m_ReadyFrame;

		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
		public int priority { get; set; }

		// While false, the load stops at progress 0.9 and the scene is not switched.
		public bool allowSceneActivation { get; set; } = true;
	}
}
