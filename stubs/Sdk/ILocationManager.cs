// Stand-in for the TabTale SDK's TabTale.ILocationManager: shows the ad of a location.
namespace TabTale
{
	public interface ILocationManager
	{
		bool IsReady(ApplicationLocation location);

		/// <summary>
		/// Shows the location's ad; when it closes, the SDK dispatches LocationClosedSignal.
		/// </summary>
		void Show(ApplicationLocation location);
	}
}
