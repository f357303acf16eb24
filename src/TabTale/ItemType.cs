/*
 * Kinds of item: plain item, currency, reward or pack cost.
 */
namespace TabTale
{
	public enum ItemType
	{
		Item,
		Currency,
		Reward,
		PackCost,
	}
}
