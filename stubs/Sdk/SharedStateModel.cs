// Stand-in for the TabTale SDK's TabTale.SharedStateModel<T>: a model over a list of state items that the SDK synced from its server.
using System.Collections.Generic;

namespace TabTale
{
	/// <summary>
	/// No server is reached, so the list starts empty and nothing adds to it.
	/// </summary>
	public class SharedStateModel<T>
	{
		protected List<T> _sharedStateItems = new List<T>();
	}
}
