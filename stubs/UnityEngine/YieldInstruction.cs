// Stand-in for UnityEngine.YieldInstruction, WaitForSeconds and WaitForEndOfFrame (Unity engine): values a coroutine yields to wait.
namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	// Waits this many seconds of scaled game time (at least one frame).
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_Seconds;

		public WaitForSeconds(float seconds)
		{
			m_Seconds = seconds;
		}
	}

	// Waits until the end of the current frame, after every Update and LateUpdate.
	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}
}
