// Stand-in for the TabTale SDK's TabTale.IAPConfigModel: lookups in the in-app purchase configuration, which the SDK loaded from its config database.
using System.Collections.Generic;
using LitJson;

namespace TabTale
{
	/// <summary>
	/// No config database is shipped: the game hands its rows over with AddConfig, and an id
	/// without a row answers null, as the SDK's model does.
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

		/// <summary>
		/// Adds one IAP configuration row, given as the JSON the config database holds.
		/// </summary>
		public void AddConfig(string json)
		{
			IAPConfigData row = JsonMapper.ToObject<IAPConfigData>(json);
			m_Configs[row.id] = row;
		}
	}
}
