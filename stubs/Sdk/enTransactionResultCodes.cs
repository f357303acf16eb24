// Stand-in for the TabTale SDK's TabTale.enTransactionResultCodes: how a store transaction ended.
namespace TabTale
{
	public enum enTransactionResultCodes
	{
		Success,
		Failed
	}
}
