// Stand-in for the TabTale SDK's TabTale.EventStateData: the saved state of one timed game event.
namespace TabTale
{
	public class EventStateData
	{
		public string id { get; set; }

		public bool isConcluded { get; set; }
	}
}
