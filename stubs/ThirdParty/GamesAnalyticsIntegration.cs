// Stand-in for the GameAnalytics integration plugin (namespace GamesAnalyticsIntegration): only its progression status, so that `using GamesAnalyticsIntegration;` resolves; the game calls nothing of it.
namespace GamesAnalyticsIntegration
{
    /// <summary>The state of a progression event reported to GameAnalytics.</summary>
    public enum GAProgressionStatus
    {
        Undefined,
        Start,
        Complete,
        Fail
    }
}
