// Stand-in for the TabTale SDK's TabTale.ItemConfigModel: lookups in the item configuration, which the SDK loaded from its config database.
using System.Collections.Generic;
using LitJson;

namespace TabTale
{
	/// <summary>
	/// No config database is shipped: the game hands its rows over with AddConfig, and an id
	/// without a row answers null, as the SDK's model does.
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

		/// <summary>
		/// Adds one item configuration row, given as the JSON the config database holds.
		/// </summary>
		public void AddConfig(string json)
		{
			ItemConfigData row = JsonMapper.ToObject<ItemConfigData>(json);
			m_Items[row.id] = row;
		}
	}
}
