using System;

/// <summary>
/// The contest's timed event: one theme that unlocks a day after the select screen first offers
/// it. The unlock time is kept in GameMainController.Record.
/// </summary>
public class ContestEventData
{
    private const float WaitHours = 24;
    private static ContestEventData _this;

    private DateTime m_EndTime;

    public static ContestEventData Instance
    {
        get
        {
            if (_this == null)
            {
                _this = new ContestEventData();
            }
            return _this;
        }
    }

    /// <summary>
    /// The event's theme.
    /// </summary>
    public static ContestSceneTag EventSceneTag
    {
        get { return ContestSceneTag.Designer; }
    }

    private ContestEventData()
    {
        // Stored as ticks, so reading it back does not depend on the culture.
        string tTime = GameMainController.Record.GetString("Contest_Event_EndTime");
        if (string.IsNullOrEmpty(tTime))
        {
            m_EndTime = DateTime.Now.AddHours(WaitHours);
            GameMainController.Record.SetData("Contest_Event_EndTime", m_EndTime.Ticks);
        }
        else
        {
            m_EndTime = new DateTime(long.Parse(tTime));
        }
    }

    /// <summary>
    /// When the wait for the event ends.
    /// </summary>
    public DateTime GetEndTime()
    {
        return m_EndTime;
    }

    public bool IsReady()
    {
        return DateTime.Now >= m_EndTime;
    }
}
