// Stand-in for the TabTale SDK's TabTale.ItemConfigModel: lookups in the item configuration, which the SDK loaded from its config database.
using System.Collections.Generic;

namespace TabTale
{
	/// <summary>
	/// No config database is shipped and nothing in the game adds rows, so the table is empty and
	/// every lookup answers null, as the SDK's model does for an id it has no config for.
	/// </summary>
	public class ItemConfigModel
	{
		private readonly Dictionary<string, ItemConfigData> m_Items = new Dictionary<string, ItemConfigData>();

		public ItemConfigData GetItem(string itemId)
		{
			ItemConfigData item;
			return itemId != null && m_Items.TryGetValue(itemId, out item) ? item : null;
		}

		/// <summary>
		/// The IAP configuration id of the item, or null.
		/// </summary>
		public string GetIAPConfigID(string itemId)
		{
			ItemConfigData item = GetItem(itemId);
			return item == null ? null : item.iapConfigId;
		}
	}
}
