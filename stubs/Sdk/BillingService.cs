// Stand-in for the TabTale SDK's billing service (TabTale.StoreServices): no app store is reached, so nothing is bought unless a test marks it.
using System.Collections.Generic;

namespace TabTale.StoreServices
{
	public class BillingService : IBillingService
	{
		private readonly HashSet<string> m_Purchased = new HashSet<string>();

		public bool IsPurchased(string iapId)
		{
			return iapId != null && m_Purchased.Contains(iapId);
		}

		/// <summary>
		/// Every product shows the same plain price.
		/// </summary>
		public string GetLocalizedPriceString(string iapId)
		{
			return "$0.99";
		}

		/// <summary>
		/// The game's products are all non-consumable.
		/// </summary>
		public bool IsConsumable(string iapId)
		{
			return false;
		}

		/// <summary>
		/// For tests: makes IsPurchased(iapId) answer true from now on, as a completed store
		/// purchase would.
		/// </summary>
		public void MarkPurchased(string iapId)
		{
			m_Purchased.Add(iapId);
		}
	}
}
