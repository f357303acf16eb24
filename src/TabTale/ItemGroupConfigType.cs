/*
 * Two item group config kinds: a pack or upgrades.
 */
namespace TabTale
{
	public enum ItemGroupConfigType
	{
		Pack,
		Upgrades,
	}
}
