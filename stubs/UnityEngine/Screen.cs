// Stand-in for UnityEngine.Screen (Unity engine): screen settings of a 1024x768 display at 160 dpi.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get; set; }
		public static int height { get; set; }
		public static float dpi { get; set; }
		public static bool fullScreen { get; set; }
		public static int sleepTimeout { get; set; }

		static Screen()
		{
			ResetToDefaults();
		}

		internal static void ResetToDefaults()
		{
			width = 1024;
			height = 768;
			dpi = 160f;
			fullScreen = true;
			sleepTimeout = 0;
		}
	}
}
