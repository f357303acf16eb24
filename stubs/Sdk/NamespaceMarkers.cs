// Stand-in for small TabTale SDK types in namespaces the game imports and takes nothing else from (TabTale.Bridging, TabTale.Plugins.Ads, TabTale.Plugins.Ads.Monetization, TTPlugins).
namespace TabTale.Bridging
{
	/// <summary>
	/// The SDK's bridge to the device's native code. There is no native side here.
	/// </summary>
	public static class NativeBridge
	{
		public static bool IsAvailable
		{
			get { return false; }
		}
	}
}

namespace TabTale.Plugins.Ads
{
	/// <summary>
	/// The kinds of ad the SDK's ad plugin shows.
	/// </summary>
	public enum AdUnitType
	{
		Interstitial,
		RewardedVideo,
		Banner
	}
}

namespace TabTale.Plugins.Ads.Monetization
{
	/// <summary>
	/// How a rewarded video ended.
	/// </summary>
	public enum RewardedVideoResult
	{
		Completed,
		Skipped,
		Failed
	}
}

namespace TTPlugins
{
	/// <summary>
	/// The version of the TabTale plugins this stand-in replaces.
	/// </summary>
	public static class TTPluginsInfo
	{
		public const string Version = "stand-in";
	}
}
