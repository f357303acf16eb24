/*
 * Property value kinds: bool, float, image, int, prefab or string.
 */
namespace TabTale
{
	public enum PropertyType
	{
		Bool,
		Float,
		Image,
		Int,
		Prefab,
		String,
	}
}
