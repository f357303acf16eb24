/*
 * Hands out pose animations in shuffled rounds so that a round never opens with the pose that
 * closed the previous one. The constructor fills a fixed pool of five poses from the shared game
 * data. GetNextAnimData takes the head of a shuffled queue, records it as the last pose, and calls
 * RandomList to refill the queue once it is empty.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using TabTale;


public class CSAnimationData : ISceneAnimationData 
{
    private List<CCAnimationData> m_PoseData;
    private CCAnimationData m_LastAnimation;
    private List<CCAnimationData> m_RandomData = new List<CCAnimationData>();

    public CSAnimationData() 
    {
        Init();
    }

    private void Init() 
    {
        var data = TabTale.Zenmenia.GameData.Instance;
        m_PoseData = new List<CCAnimationData>() 
        {
            data.CA_Basic_Pose_01,data.CA_Basic_Pose_02,data.CA_Basic_Pose_03,data.CA_Basic_Pose_04,
            data.CA_CS_Pose,
        };

    }

    public CCAnimationData GetNextAnimData() 
    {
        if (m_RandomData.Count == 0) 
        {
            RandomList();
        }
        
        CCAnimationData animData;
        animData = m_RandomData[0];
        m_LastAnimation = animData;
        m_RandomData.Remove(animData);

        return animData;
    }

    public CCAnimationData GetTouchData(CharacterPart part) 
    {
        return TabTale.Zenmenia.GameData.Instance.CA_Touch;
    }	

    private void RandomList() 
    {
        List<CCAnimationData> tmpList = new List<CCAnimationData>(m_PoseData.ToArray());
        if(m_LastAnimation != null) tmpList.Remove(m_LastAnimation);
        m_RandomData.Clear();
        int count = tmpList.Count;
        for (int i = 0; i < count; i++) 
        {
            CCAnimationData item = tmpList.GetRandomItem();
            m_RandomData.Add(item);
            tmpList.Remove(item);
        }

        if (m_LastAnimation != null) 
        {
            // With integer arguments Range excludes 4, so the previous pose lands in slot 1, 2 or
            // 3 and never plays first; four shuffled poses always make those slots valid.
            int rIndex = UnityEngine.Random.Range(1,4);
            m_RandomData.Insert(rIndex, m_LastAnimation);
        }

    }
}
