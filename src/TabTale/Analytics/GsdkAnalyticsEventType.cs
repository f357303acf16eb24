/*
 * Names three kinds of analytics report: level, revive and cinema, with level as zero.
 */
using UnityEngine;

namespace TabTale.Analytics {
    public enum GsdkAnalyticsEventType
    {
        LevelReport = 0,
        ReviveReport,
        CinemaReport
    }
}
