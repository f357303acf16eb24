/*
 * Resume states zero to three: none, resume, new session and restart app.
 */
namespace TabTale.Plugins.PSDK
{
	public enum AppLifeCycleResumeState
	{
		ALCRS_NONE = 0,
		ALCRS_RESUME = 1,
		ALCRS_NEW_SESSION = 2,
		ALCRS_RESTART_APP = 3,
	}
}
