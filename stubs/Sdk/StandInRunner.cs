// Not part of the SDK: runs the coroutines of the SDK stand-ins (the store's answer, an ad's close) on an object kept across scenes.
using System.Collections;
using UnityEngine;

namespace TabTale
{
	public class StandInRunner : MonoBehaviour
	{
		static StandInRunner s_Runner;

		public static void Run(IEnumerator routine)
		{
			if (s_Runner == null)
			{
				GameObject runner = new GameObject("StandInRunner");
				DontDestroyOnLoad(runner);
				s_Runner = runner.AddComponent<StandInRunner>();
			}
			s_Runner.StartCoroutine(routine);
		}
	}
}
