// Stand-in for UnityEngine.Input (Unity engine): there is no touch screen or mouse; the last touch position is a setting.
namespace UnityEngine
{
	public static class Input
	{
		public static Vector3 mousePosition { get; set; }
	}
}
