/*
 * Sets up the splash, returning a bool, and returns its implementation.
 */
namespace TabTale.Plugins.PSDK
{
	public interface IPsdkSplash:IPsdkService
	{
		bool SetupSplash ();

		IPsdkSplash GetImplementation();
	}
}
