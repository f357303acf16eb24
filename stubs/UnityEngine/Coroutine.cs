// Stand-in for UnityEngine.Coroutine (Unity engine): a running coroutine; yielding it waits until it ends.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Coroutine : YieldInstruction
	{
		internal enum Wait
		{
			None,
			NextFrame,
			Seconds,
			EndOfFrame,
			Routine,
			Operation
		}

		internal readonly MonoBehaviour m_Owner;
		internal readonly IEnumerator m_Routine;
		internal readonly string m_MethodName;
		// The routine and the IEnumerators it yielded, innermost on top.
		internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
		internal bool m_Done;
		internal Wait m_Wait;
		internal int m_ResumeFrame;
		internal double m_ResumeTime;
		internal Coroutine m_WaitRoutine;
		internal AsyncOperation m_WaitOperation;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			m_Owner = owner;
			m_Routine = routine;
			m_MethodName = methodName;
			m_Stack.Push(routine);
		}
	}
}
