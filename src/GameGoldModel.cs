/*
 * Holds a persisted gold balance and a set of purchased item keys in GameGoldData. The keys are
 * stored in m_DataStr as a JSON array of strings. BuyData parses them into a list the first time
 * it is read, and AddItem writes the whole list back out before saving. Setting Gold saves at
 * once.
 */
using System;
using LitJson;
using strange.extensions.injector.api;
using System.Collections.Generic;
using TabTale;


public class GameGoldModel :StateModel<GameGoldData>
{
    List<string> m_LocalBuyData;

    public GameGoldModel()
    {
    }

    List<string> BuyData
    {
        get
        {
            if (m_LocalBuyData == null)
            {
                InitData();
            }
            return m_LocalBuyData;
        }
    }

    protected void InitData()
    {
        m_LocalBuyData = new List<string>();
        JsonData tJsonData = JsonMapper.ToObject(_data.m_DataStr);
        // Any parsed value that is not a JSON array leaves the list empty.
        if (tJsonData.IsArray)
        {
            for (int i = 0, tNum = tJsonData.Count; i < tNum; i++)
            {
                m_LocalBuyData.Add(tJsonData[i].ToString());
            }
        }
    }
    
    public int Gold
    {
        get
        {
            return _data.m_gold;
        }
        set
        {
            _data.m_gold = value;
            this.Save();
        }
    }

    public void AddItem(string key)
    {
        if (BuyData.Contains(key))
        {
            // A duplicate key returns here, so nothing is saved.
            return;
        }
        BuyData.Add(key);
        SaveData();
    }

    public bool ContainsItem(string key)
    {
        return BuyData.Contains(key);
    }

    protected void SaveData()
    { 
        JsonData tJsonData= new JsonData();
        foreach (string tStr in BuyData)
        {
            tJsonData.Add(tStr);
        }
        _data.m_DataStr = tJsonData.ToJson();

        this.Save();
    }
}
