using System.Collections.Generic;

/// <summary>
/// Coin prices of the items in each dress scene. The free price is the scene's cheapest item; an
/// item that needed a rewarded video costs twice that and a forever-locked outfit three times.
/// Every price is a multiple of 20, the coins that fly off per step of a purchase.
/// </summary>
public class SceneGoldData
{
    private static SceneGoldData _this;

    private Dictionary<GameSceneID, DressGoldData> m_GoldData = new Dictionary<GameSceneID, DressGoldData>();

    public static SceneGoldData Instance
    {
        get
        {
            if (_this == null)
            {
                _this = new SceneGoldData();
            }
            return _this;
        }
    }

    public SceneGoldData()
    {
        Add(GameSceneID.Dress_Summer, 40);
        Add(GameSceneID.Dress_Sports, 40);
        Add(GameSceneID.Dress_Leisure_A, 60);
        Add(GameSceneID.Dress_Leisure_B, 60);
        Add(GameSceneID.Dress_Nightclub, 100);
        Add(GameSceneID.Dress_Designer, 120);
        Add(GameSceneID.PersonalShopper, 120);
    }

    private void Add(GameSceneID pSceneID, int pFreePrice)
    {
        m_GoldData.Add(pSceneID, new DressGoldData(pSceneID, pFreePrice, pFreePrice * 2, pFreePrice * 3));
    }

    /// <summary>
    /// Null for a scene without coin prices.
    /// </summary>
    public DressGoldData GetGoldData(GameSceneID pSceneID)
    {
        DressGoldData tData;
        m_GoldData.TryGetValue(pSceneID, out tData);
        return tData;
    }
}
