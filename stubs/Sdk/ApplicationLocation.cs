// Stand-in for the TabTale SDK's TabTale.ApplicationLocation: a named place in the app where an ad may be shown.
namespace TabTale
{
	public class ApplicationLocation
	{
		private static readonly ApplicationLocation s_Interstitial = new ApplicationLocation("interstitial");
		private static readonly ApplicationLocation s_SceneTransitions = new ApplicationLocation("sceneTransitions");
		private static readonly ApplicationLocation s_RewardedVideo = new ApplicationLocation("rewardedVideo");

		private ApplicationLocation(string name)
		{
			this.name = name;
		}

		public static ApplicationLocation Interstitial
		{
			get { return s_Interstitial; }
		}

		public static ApplicationLocation SceneTransitions
		{
			get { return s_SceneTransitions; }
		}

		public static ApplicationLocation RewardedVideo
		{
			get { return s_RewardedVideo; }
		}

		public string name { get; private set; }

		public override string ToString()
		{
			return name;
		}
	}
}
