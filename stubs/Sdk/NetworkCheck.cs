// Stand-in for the TabTale SDK's TabTale.NetworkCheck: the network is reported up.
using UnityEngine;

namespace TabTale
{
	public class NetworkCheck
	{
		public bool HasInternetConnection()
		{
			return true;
		}

		/// <summary>
		/// The SDK showed its "no connection" popup; here a log line.
		/// </summary>
		public void ShowNoConnectionPopup()
		{
			Debug.Log("[NetworkCheck] no internet connection popup");
		}
	}
}
