// Stand-in for the TabTale SDK's TabTale.InventoryStateModel: the quantity the player owns of each item, kept in PlayerPrefs.
using System.Collections.Generic;

namespace TabTale
{
	public class InventoryStateModel : StateModel<InventoryStateData>
	{
		/// <summary>
		/// True when the player owns at least one of the item.
		/// </summary>
		public bool HasItem(string itemId)
		{
			int quantity;
			return itemId != null && _data.quantities.TryGetValue(itemId, out quantity) && quantity > 0;
		}

		/// <summary>
		/// Sets the owned quantity of the item and saves.
		/// </summary>
		public void SetQuantity(string itemId, int quantity)
		{
			_data.quantities[itemId] = quantity;
			Save();
		}
	}

	/// <summary>
	/// The saved fields of InventoryStateModel: item id to owned quantity.
	/// </summary>
	public class InventoryStateData
	{
		public Dictionary<string, int> quantities = new Dictionary<string, int>();

		public string GetStateName()
		{
			return "inventoryState";
		}
	}
}
