/// <summary>
/// Animation data that keeps a character on one standby clip, set by the scene.
/// </summary>
public class CCSceneAnimationData : ISceneAnimationData
{
    private CCAnimationData m_StandbyData;

    public void SetStanbyData(CCAnimationData pData)
    {
        m_StandbyData = pData;
    }

    public CCAnimationData GetNextAnimData()
    {
        return m_StandbyData;
    }

    public CCAnimationData GetTouchData(CharacterPart part)
    {
        return m_StandbyData;
    }
}
