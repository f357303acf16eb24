/*
 * Plain struct describing an in-app item: id, name, description, localized price, receipt and
 * transaction id.
 */
namespace TabTale
{
    public struct InAppPurchasableItem
    {
        public string id;
        public string name;
        public string description;
        public string localizedPrice;
        public string receipt;
        public string transactionId;
    }
}
