using System.Collections.Generic;

/// <summary>
/// How many times each scene has been completed in this run.
/// </summary>
public class SceneCountData
{
    private static SceneCountData _this;
    private Dictionary<GameSceneID, int> m_Count = new Dictionary<GameSceneID, int>();

    public static SceneCountData Instance
    {
        get
        {
            if (_this == null)
            {
                _this = new SceneCountData();
            }
            return _this;
        }
    }

    public int Get(GameSceneID ID)
    {
        return m_Count.ContainsKey(ID) ? m_Count[ID] : 0;
    }
}
