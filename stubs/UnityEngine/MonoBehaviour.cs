// Stand-in for UnityEngine.MonoBehaviour (Unity engine): a script component whose Awake/OnEnable/Start/Update/LateUpdate/OnDisable/OnDestroy are found by name and called by the engine loop; it runs coroutines.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool m_Awoken;
		internal bool m_Started;
		// OnEnable has been called and OnDisable not since.
		internal bool m_EnableCalled;

		internal override void ResetAfterClone()
		{
			m_Awoken = false;
			m_Started = false;
			m_EnableCalled = false;
		}

		public bool useGUILayout { get; set; }

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return EngineCore.StartCoroutine(this, routine, null);
		}

		// Calls the named method (any access) and runs the IEnumerator it returns.
		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine(methodName, null);
		}

		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo method = EngineCore.FindMethod(GetType(), methodName, value == null ? 0 : 1);
			if (method == null)
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started: no such method on " + GetType().Name);
				return null;
			}
			IEnumerator routine = method.Invoke(this, value == null ? null : new object[] { value }) as IEnumerator;
			return EngineCore.StartCoroutine(this, routine, methodName);
		}

		public void StopCoroutine(Coroutine routine)
		{
			EngineCore.StopCoroutines(this, routine, null, null);
		}

		public void StopCoroutine(IEnumerator routine)
		{
			if (routine != null) EngineCore.StopCoroutines(this, null, routine, null);
		}

		public void StopCoroutine(string methodName)
		{
			if (methodName != null) EngineCore.StopCoroutines(this, null, null, methodName);
		}

		public void StopAllCoroutines()
		{
			EngineCore.StopAllCoroutines(this);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}
}
