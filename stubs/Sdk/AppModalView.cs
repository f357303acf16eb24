// Stand-in for the TabTale SDK's TabTale.AppModalView: the modal (popup) a popup view sits on; Close removes it.
namespace TabTale
{
	public class AppModalView : GameView
	{
		/// <summary>
		/// Closes the modal: its GameObject is destroyed (at the end of the frame, as Destroy does).
		/// </summary>
		public void Close()
		{
			Destroy(gameObject);
		}
	}
}
