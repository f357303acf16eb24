// Stand-in for the TabTale SDK's app-info service (TabTale.Services): IAppInfo read from the engine's player settings.
using UnityEngine;

namespace TabTale.Services
{
	public class AppInfo : IAppInfo
	{
		public string ApplicationId
		{
			get { return Application.bundleIdentifier; }
		}

		public string BundleVersion
		{
			get { return Application.version; }
		}
	}
}
