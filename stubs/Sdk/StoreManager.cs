// Stand-in for the TabTale SDK's TabTale.StoreManager: buys items through the app store; no store is reached, so nothing is bought.
using RSG;
using UnityEngine;

namespace TabTale
{
	public class StoreManager
	{
		/// <summary>
		/// Resolves at once with a result that is not Success: the item is not bought.
		/// </summary>
		public IPromise<BuyItemResult> BuyItem(string itemId)
		{
			Debug.Log("[StoreManager] BuyItem " + itemId + ": no app store here, not bought");
			Promise<BuyItemResult> promise = new Promise<BuyItemResult>();
			promise.Resolve(new BuyItemResult(itemId, enTransactionResultCodes.Failed));
			return promise;
		}
	}
}
