/*
 * Purchase outcomes: success, cancelled or failed.
 */
namespace TabTale
{
    public enum PurchaseIAPResultCode
    {
        Success,
        Cancelled,
        Failed,
    }
}
