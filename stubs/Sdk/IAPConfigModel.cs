// Stand-in for the TabTale SDK's TabTale.IAPConfigModel: lookups in the in-app purchase configuration, which the SDK loaded from its config database.
using System.Collections.Generic;

namespace TabTale
{
	/// <summary>
	/// No config database is shipped and nothing in the game adds rows, so the table is empty and
	/// every lookup answers null.
	/// </summary>
	public class IAPConfigModel
	{
		private readonly Dictionary<string, IAPConfigData> m_Configs = new Dictionary<string, IAPConfigData>();

		/// <summary>
		/// The store product id of the IAP configuration, or null.
		/// </summary>
		public string GetIAPId(string iapConfigId)
		{
			IAPConfigData config;
			return iapConfigId != null && m_Configs.TryGetValue(iapConfigId, out config) ? config.iapId : null;
		}
	}
}
