using System.Collections.Generic;
using TabTale.Analytics;

/// <summary>
/// The game's analytics events: each one goes to the context's analytics service (which logs and
/// keeps it) with its parameters, which callers give as name/value pairs (name, value, ...).
/// </summary>
public static class CCFlurry
{
    public static void Count(string pEvent)
    {
        Count(pEvent, new object[0]);
    }

    public static void Count(string pEvent, object[] pParams)
    {
        LogEvent(pEvent, ToParams(pParams), false);
    }

    public static void CountWithLuanchInfo(string pEvent)
    {
        CountWithLuanchInfo(pEvent, new object[0]);
    }

    public static void CountWithLuanchInfo(string pEvent, string pKey, object pValue)
    {
        CountWithLuanchInfo(pEvent, new object[] { pKey, pValue });
    }

    public static void CountWithLuanchInfo(string pEvent, string pKey1, object pValue1, string pKey2, int pValue2)
    {
        CountWithLuanchInfo(pEvent, new object[] { pKey1, pValue1, pKey2, pValue2 });
    }

    /// <summary>
    /// Adds the launch info to the parameters: which launch of the game this is and how many
    /// minutes it has been played.
    /// </summary>
    public static void CountWithLuanchInfo(string pEvent, object[] pParams)
    {
        Dictionary<string, object> eventParams = ToParams(pParams);
        eventParams["Session_Number"] = CCBehavior.SessionNumber;
        // The played minutes are counted by CCBehavior once it has started.
        eventParams["Game_Duration"] = CCBehavior.Instance != null ? CCBehavior.GameDuration : 0;
        LogEvent(pEvent, eventParams, false);
    }

    /// <summary>
    /// Starts a timed event; TimeEnd with the same key ends it, and the analytics service measures
    /// the time between.
    /// </summary>
    public static void TimeStart(string pKey)
    {
        LogEvent(pKey, new Dictionary<string, object>(), true);
    }

    public static void TimeEnd(string pKey)
    {
        CCTool.GetInstance<IAnalyticsService>().EndLogEvent(pKey, new Dictionary<string, object>());
    }

    /// <summary>
    /// The name a scene has in the events.
    /// </summary>
    public static string SceneName(GameSceneID ID)
    {
        return ID.ToString();
    }

    public static string GetLockState(bool pLocked)
    {
        return pLocked ? "locked" : "unlocked";
    }

    /// <summary>
    /// The timed-event key of the time spent in a scene, e.g. "HairSalon_duration_locked".
    /// </summary>
    public static string GetSceneDurationKey(GameSceneID ID, bool pLocked)
    {
        return GetSceneDurationKey(SceneName(ID), pLocked);
    }

    public static string GetSceneDurationKey(string pSceneName, bool pLocked)
    {
        return string.Format("{0}_duration_{1}", pSceneName, GetLockState(pLocked));
    }

    /// <summary>
    /// A product was bought in this scene from this store.
    /// </summary>
    public static void OnPurchase(GameSceneID ID, CCStoreType pStoreType)
    {
        CountWithLuanchInfo("Purchase", new object[] { "Scene", SceneName(ID), "Store", pStoreType.ToString() });
    }

    private static Dictionary<string, object> ToParams(object[] pParams)
    {
        Dictionary<string, object> eventParams = new Dictionary<string, object>();
        for (int i = 0; i + 1 < pParams.Length; i += 2)
        {
            eventParams[pParams[i].ToString()] = pParams[i + 1];
        }
        return eventParams;
    }

    private static void LogEvent(string pEvent, Dictionary<string, object> pParams, bool pTimed)
    {
        CCTool.GetInstance<IAnalyticsService>().LogEvent(pEvent, pParams, pTimed);
    }
}
