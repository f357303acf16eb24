// Stand-in for the TabTale SDK's TabTale.BuyItemResult: the outcome of StoreManager.BuyItem.
namespace TabTale
{
	public class BuyItemResult
	{
		public BuyItemResult(string itemId, enTransactionResultCodes resultCode)
		{
			this.itemId = itemId;
			this.resultCode = resultCode;
		}

		public string itemId { get; private set; }

		public enTransactionResultCodes resultCode { get; private set; }
	}
}
