// Stand-in for the TabTale SDK's TabTale.IBackButtonListener: something that handles the device's back button.
namespace TabTale
{
	public interface IBackButtonListener
	{
		/// <summary>
		/// True when the press was handled and goes no further.
		/// </summary>
		bool HandleBackButtonPress();
	}
}
