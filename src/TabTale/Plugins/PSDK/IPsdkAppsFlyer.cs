/*
 * Reports a purchase price and currency, and returns its implementation.
 */
namespace TabTale.Plugins.PSDK
{
	public interface IPsdkAppsFlyer:IPsdkService{
	void ReportPurchase(string price, string currency);

		IPsdkAppsFlyer GetImplementation();
	}
}
