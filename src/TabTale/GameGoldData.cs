/*
 * State data for the gold model. It holds a balance that starts at 1000 and a JSON string of
 * purchased keys, stored under the state name "data_gold".
 */
using LitJson;

namespace TabTale
{
    public class GameGoldData : IStateData
    {
        public int m_gold = 1000;
        public string m_DataStr = string.Empty;

        public GameGoldData()
        {
        }

        public string GetStateName()
        {
            return "data_gold";
        }

        public string ToLogString()
        {
            return "data_gold: " + JsonMapper.ToJson(this);
        }

        public IStateData Clone()
        {
            // Both fields are an int and an immutable string, so the clone shares nothing that can
            // change.
            var clone = new GameGoldData
            {
                m_gold = m_gold,
                m_DataStr = m_DataStr
            };
            return (IStateData)clone;
        }
    }
}
