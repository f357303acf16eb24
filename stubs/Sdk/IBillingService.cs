// Stand-in for the TabTale SDK's TabTale.IBillingService: what the app store says about the game's products.
namespace TabTale
{
	public interface IBillingService
	{
		/// <summary>
		/// True when the store reports the product (by store product id) as bought.
		/// </summary>
		bool IsPurchased(string iapId);

		/// <summary>
		/// The price as the store shows it, e.g. "$0.99".
		/// </summary>
		string GetLocalizedPriceString(string iapId);

		bool IsConsumable(string iapId);
	}
}
