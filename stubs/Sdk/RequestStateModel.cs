// Stand-in for the TabTale SDK's TabTale.RequestStateModel: the social requests other players sent; no server is reached, so there are none.
namespace TabTale
{
	public class RequestStateModel
	{
		public bool hasNewRequests { get; set; }

		/// <summary>
		/// The count of new requests as the counter label shows it.
		/// </summary>
		public string newRequests { get; set; }

		public RequestStateModel()
		{
			hasNewRequests = false;
			newRequests = "0";
		}
	}
}
