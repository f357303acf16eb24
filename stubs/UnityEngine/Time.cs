// Stand-in for UnityEngine.Time (Unity engine): game time that EngineLoop advances by a fixed step of 1/30 s each frame.
namespace UnityEngine
{
	public static class Time
	{
		// One frame of the stand-in's loop lasts this long in unscaled seconds.
		internal const float FixedFrameStep = 1f / 30f;

		static float s_TimeScale = 1f;
		internal static double s_Time;
		internal static double s_UnscaledTime;
		internal static double s_LevelLoadTime;

		public static float time { get { return (float)s_Time; } }
		public static float unscaledTime { get { return (float)s_UnscaledTime; } }
		public static float realtimeSinceStartup { get { return (float)s_UnscaledTime; } }
		public static float timeSinceLevelLoad { get { return (float)(s_Time - s_LevelLoadTime); } }
		public static int frameCount { get; internal set; }
		public static float unscaledDeltaTime { get { return FixedFrameStep; } }
		public static float deltaTime { get { return FixedFrameStep * s_TimeScale; } }
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float fixedDeltaTime { get; set; } = 0.02f;

		public static float timeScale
		{
			get { return s_TimeScale; }
			set { s_TimeScale = value < 0f ? 0f : value; }
		}

		internal static void Advance()
		{
			s_Time += (double)FixedFrameStep * s_TimeScale;
			s_UnscaledTime += FixedFrameStep;
			frameCount++;
		}

		internal static void Reset()
		{
			s_Time = 0;
			s_UnscaledTime = 0;
			s_LevelLoadTime = 0;
			frameCount = 0;
			s_TimeScale = 1f;
		}
	}
}
