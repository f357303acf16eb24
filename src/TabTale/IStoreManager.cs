/*
 * Buys an item or an item group by id; each call returns a BuyItemResult promise.
 */
using RSG;

namespace TabTale
{
	public interface IStoreManager
    {
		IPromise<BuyItemResult> BuyItem(string itemId);
		IPromise<BuyItemResult> BuyItemGroup(string itemGroupId);
	}    
}
