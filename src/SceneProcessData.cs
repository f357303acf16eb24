/*
 * Tracks progress for one GameSceneID: two score counters, a set of completed item IDs, and a
 * completion count read from SceneCountData. Clear resets the counters and items, but CompleteTime
 * is unaffected.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SceneProcessData
{
    public GameSceneID sceneID;

    public SceneProcessData(GameSceneID pID)
    {
        sceneID = pID;
    }

    public int SceneValue
    {
        get;
        set;
    }

    /// <summary>
    /// 非配色
    /// </summary>
    public int SceneValue_Unpick
    {
        get;
        set;
    }

    public int CompleteTime
    {
        get
        {
            return SceneCountData.Instance.Get(sceneID);
        }
    }

    List<GameItemID> m_CompletedItems = new List<GameItemID>();

    public void AddItem(GameItemID ID)
    {
        // The Contains check keeps each ID in the list at most once.
        if (!m_CompletedItems.Contains(ID))
        {
            m_CompletedItems.Add(ID);
        }
    }

    public bool IsItemCompleted(GameItemID ID)
    {
        return m_CompletedItems.Contains(ID);
    }

    public void Clear()
    {
        m_CompletedItems.Clear();
        SceneValue_Unpick = 0;
        SceneValue = 0;
    }
}
