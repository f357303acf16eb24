/*
 * Validates an in-app item and returns an RSG promise of bool.
 */
using RSG;

namespace TabTale
{
    public interface IReceiptValidator
    {
        IPromise<bool> Validate(InAppPurchasableItem inAppItem);
    }
}
