/*
 * Chooses the next animation for the makeup-scene character by mixing pose clips with basic
 * standby clips. Without skipping, each pose is followed by one or two basic clips before another
 * pose plays.
 */
using UnityEngine;
using System.Collections.Generic;

public class MakeUpAnimationData : ISceneAnimationData
{

    #region members
    List<CCAnimationData> m_basicData;
    List<CCAnimationData> m_PoseData;
    /// <summary>
    /// Basic clips still to play before the next pose; zero or below means a pose is due.
    /// </summary>
    int random_count = 0;
    bool _skip_pos = false;

    #endregion   
    public MakeUpAnimationData()
    {
        Init();
    }

    void Init()
    {
        var gameData = TabTale.Zenmenia.GameData.Instance;
        m_basicData = new List<CCAnimationData>(){
           
           gameData.CA_Makeup_face_standby               
            
        };

        m_PoseData = new List<CCAnimationData>(){
        gameData.CA_Makeup_face_hi,
        gameData.CA_Makeup_face_sing,
        gameData.CA_Makeup_face_look
        };

    }

    public CCAnimationData GetNextAnimData()
    {
        if (_skip_pos)
        {
            var index = Random.Range(0, m_basicData.Count);
            return m_basicData[index];
        }
        else
        {
            if (random_count <= 0)
            {
                // Integer Random.Range excludes the upper bound, so this yields 1 or 2.
                random_count = Random.Range(1, 3);
                var index = Random.Range(0, m_PoseData.Count);
                return m_PoseData[index];
            }
            else
            {
                random_count--;
                var index = Random.Range(0, m_basicData.Count);
                return m_basicData[index];
            }

        }
    }


    public CCAnimationData GetTouchData(CharacterPart part)
    {
        var gameData = TabTale.Zenmenia.GameData.Instance;
        return null;
    }

    /// <summary>
    /// While true, only basic clips are returned, and the pending count is kept for when skipping
    /// ends.
    /// </summary>
    public void skipPos(bool skip)
    {
        _skip_pos = skip;
    }

}
