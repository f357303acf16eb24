using System.Collections.Generic;
using TabTale.Zenmenia;

/// <summary>
/// The default idle cycle: the basic standby, and after every one or two standby turns one of the
/// two other standby clips. A touch plays the reaction of the part touched.
/// </summary>
public class SceneAnimationData : ISceneAnimationData
{
    private CCAnimationData m_Standby;
    private List<CCAnimationData> m_IdleData;
    private int m_StandbyCount;

    public SceneAnimationData()
    {
        GameData data = GameData.Instance;
        m_Standby = data.CA_Basic_Standby;
        m_IdleData = new List<CCAnimationData>() { data.CA_Basic_Standby_01, data.CA_Basic_Standby_02 };
        m_StandbyCount = CCRandom.Range(1, 3);
    }

    public CCAnimationData GetNextAnimData()
    {
        if (m_StandbyCount > 0)
        {
            m_StandbyCount--;
            return m_Standby;
        }

        m_StandbyCount = CCRandom.Range(1, 3);
        return m_IdleData[CCRandom.Range(0, m_IdleData.Count)];
    }

    public CCAnimationData GetTouchData(CharacterPart part)
    {
        GameData data = GameData.Instance;
        switch (part)
        {
            case CharacterPart.Head:
                return data.CA_Hit_Head;
            case CharacterPart.Foot_L:
                return data.CA_Hit_Foot_L;
            case CharacterPart.Foot_R:
                return data.CA_Hit_Foot_R;
            default:
                return data.CA_Touch;
        }
    }
}
