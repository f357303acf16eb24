/*
 * Defines the kinds of collection change and a handler delegate that receives the sender, the
 * action, and the old and new item collections.
 */
using System.Collections.Generic;

namespace TabTale.Collections
{
	public enum CollectionAction
	{
		Add,
		Move,
		Remove,
		Replace,
		Reset
	}

	public delegate void CollectionChangedEventHandler<TItem>(object sender, CollectionAction action, ICollection<TItem> oldItems, ICollection<TItem> newItems);
}
