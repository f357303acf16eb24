// Stand-in for the Unity engine's main loop (Unity engine): the stand-in's own entry that runs frames, for the example program and the tests.
using System;

namespace UnityEngine
{
	// A frame: pending Starts, Update, coroutines, LateUpdate, end of frame (WaitForEndOfFrame, scene loads, due Destroys), then Time advances by 1/30 s.
	public static class EngineLoop
	{
		public static void RunFrames(int count)
		{
			for (int i = 0; i < count; i++) EngineCore.RunFrame();
		}

		// Runs frames until the condition holds (checked before the first frame and after each); returns whether it did.
		public static bool RunUntil(Func<bool> condition, int maxFrames)
		{
			if (condition()) return true;
			for (int i = 0; i < maxFrames; i++)
			{
				EngineCore.RunFrame();
				if (condition()) return true;
			}
			return false;
		}

		// A fresh install: destroys every object (DontDestroyOnLoad ones too) without running frames, stops coroutines,
		// sets time to 0, leaves an empty unnamed active scene and clears PlayerPrefs in memory and on disk.
		public static void Reset()
		{
			EngineCore.Reset();
		}

		// A child object of a prefab asset (from Resources, or another such child): asleep like the asset until Instantiate copies it.
		public static GameObject AddPrefabChild(GameObject prefab, string name)
		{
			GameObject child = new GameObject(name, true, true);
			child.transform.SetParent(prefab.transform, false);
			return child;
		}
	}
}
