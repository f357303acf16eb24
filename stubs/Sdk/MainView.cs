// Stand-in for the TabTale SDK's TabTale.MainView: the SDK's base for views of the main screen; it adds nothing to GameView.
namespace TabTale
{
	public class MainView : GameView
	{
	}
}
