using System.Collections.Generic;
using LitJson;

namespace TabTale
{
    /// <summary>
    /// The saved record of the game: keyed values (guides, first-time flags, times, item counts)
    /// and two counters.
    /// </summary>
    public class GameRecordData : IStateData
    {
        public Dictionary<string, string> m_Data = new Dictionary<string, string>();
        public int m_DurationTime;
        public int m_SceneEntryCount;

        public string GetStateName()
        {
            return "data_record";
        }

        public string ToLogString()
        {
            return "data_record: " + JsonMapper.ToJson(this);
        }

        public IStateData Clone()
        {
            var clone = new GameRecordData
            {
                m_Data = new Dictionary<string, string>(m_Data),
                m_DurationTime = m_DurationTime,
                m_SceneEntryCount = m_SceneEntryCount
            };
            return clone;
        }
    }
}
