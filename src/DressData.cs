/*
 * Holds hard-coded wardrobe tables behind a lazily created singleton: for each scene, how many
 * items exist per clothing category and which categories its menu lists. Lookups fall back to the
 * Default scene's menu list, and to 0 for unknown counts. On top of these tables it builds
 * outfits: a fixed starter outfit per scene, and a random outfit of hair plus shoes plus a dress,
 * a top and bottom, or (Summer only) swimwear. A variant of the random outfit avoids the item
 * index already worn in each category. A request for the Default scene is first replaced by a
 * random real scene.
 */
using System;
using System.Collections.Generic;

public partial class DressData
{
	/// <summary>
	/// Backing field for Instance, created on first access.
	/// </summary>
	private static DressData _this;
    /// <summary>
    /// Static and independent of the instance; starts at Summer.
    /// </summary>
    public static DressSceneType CurDressScene = DressSceneType.Summer;
    /// <summary>
    /// Keys are scenes; the Default entry holds only Hair, which every scene shares.
    /// </summary>
    private Dictionary<DressSceneType, Dictionary<DressCategoryType, int>> m_DressCount; // 场景的衣服具体类型和数量
    /// <summary>
    /// Only Summer and Default get entries; GetSceneCategory serves every other scene from Default.
    /// </summary>
    private Dictionary<DressSceneType, List<DressCategoryType>> m_DressCategoryDict; // 换装场景可以换的衣服类型
    private Dictionary<DressSceneType, List<DressCategoryType>> m_DressAcessoryDict; // 换装场景可以换的配饰类型

	public static DressData Instance
	{
		get{
            if(_this == null){
                _this = new DressData();
            }
			return _this;
		}
	}
    public bool EnterPersonalShop;

    /// <summary>
    /// Fills both tables so lookups work as soon as the instance exists.
    /// </summary>
    public DressData()
	{
		Init();
        InitCategory();
	}
}

//数据写死
public partial class DressData
{
    /// <summary>
    /// Counts are the highest item index per category; the random pickers draw indices from 1
    /// upward against them.
    /// </summary>
    private void Init()
    {
        m_DressCount = new Dictionary<DressSceneType, Dictionary<DressCategoryType, int>>();
        // Dictionary.Add throws on a duplicate key, so each category can appear only once per
        // scene.
        Dictionary<DressCategoryType, int> leisure_A = new Dictionary<DressCategoryType, int>();
        leisure_A.Add(DressCategoryType.Bottom, 6);
        leisure_A.Add(DressCategoryType.Dress, 6);
        leisure_A.Add(DressCategoryType.Shoes, 6);
        leisure_A.Add(DressCategoryType.Stocking, 6);
        leisure_A.Add(DressCategoryType.Top, 6);
        leisure_A.Add(DressCategoryType.Earrings, 2);
        leisure_A.Add(DressCategoryType.Glasses, 2);
        leisure_A.Add(DressCategoryType.Necklace, 1);
        leisure_A.Add(DressCategoryType.Bracelet, 1);
        m_DressCount.Add(DressSceneType.Leisure_A, leisure_A);

        Dictionary<DressCategoryType, int> leisure_B = new Dictionary<DressCategoryType, int>();
        leisure_B.Add(DressCategoryType.Bottom, 6);
        leisure_B.Add(DressCategoryType.Dress, 6);
        leisure_B.Add(DressCategoryType.Shoes, 6);
        leisure_B.Add(DressCategoryType.Stocking, 6);
        leisure_B.Add(DressCategoryType.Top, 6);
        leisure_B.Add(DressCategoryType.Earrings, 1);
        leisure_B.Add(DressCategoryType.Glasses, 2);
        leisure_B.Add(DressCategoryType.Necklace, 2);
        leisure_B.Add(DressCategoryType.Bracelet, 1);
        m_DressCount.Add(DressSceneType.Leisure_B, leisure_B);

        Dictionary<DressCategoryType, int> designer = new Dictionary<DressCategoryType, int>();
        designer.Add(DressCategoryType.Bottom, 6);
        designer.Add(DressCategoryType.Dress, 6);
        designer.Add(DressCategoryType.Shoes, 6);
        designer.Add(DressCategoryType.Stocking, 6);
        designer.Add(DressCategoryType.Top, 6);

        designer.Add(DressCategoryType.Earrings, 2);
        designer.Add(DressCategoryType.Glasses, 1);
        designer.Add(DressCategoryType.Necklace, 1);
        designer.Add(DressCategoryType.Bracelet, 1);
        designer.Add(DressCategoryType.Gloves, 1);
        m_DressCount.Add(DressSceneType.Designer, designer);

        // Nightclub has Gloves but no Bracelet, so GetCount for Bracelet here returns 0.
        Dictionary<DressCategoryType, int> nightclub = new Dictionary<DressCategoryType, int>();
        nightclub.Add(DressCategoryType.Bottom, 6);
        nightclub.Add(DressCategoryType.Dress, 6);
        nightclub.Add(DressCategoryType.Shoes, 6);
        nightclub.Add(DressCategoryType.Stocking, 6);
        nightclub.Add(DressCategoryType.Top, 6);

        nightclub.Add(DressCategoryType.Earrings, 2);
        nightclub.Add(DressCategoryType.Glasses, 1);
        nightclub.Add(DressCategoryType.Necklace, 1);
        nightclub.Add(DressCategoryType.Gloves, 2);
        m_DressCount.Add(DressSceneType.Nightclub, nightclub);

        Dictionary<DressCategoryType, int> sports = new Dictionary<DressCategoryType, int>();
        sports.Add(DressCategoryType.Bottom, 6);
        sports.Add(DressCategoryType.Dress, 6);
        sports.Add(DressCategoryType.Shoes, 6);
        sports.Add(DressCategoryType.Stocking, 6);
        sports.Add(DressCategoryType.Top, 6);

        sports.Add(DressCategoryType.Earrings, 2);
        sports.Add(DressCategoryType.Glasses, 2);
        sports.Add(DressCategoryType.Necklace, 1);
        sports.Add(DressCategoryType.Bracelet, 1);
        m_DressCount.Add(DressSceneType.Sports, sports);

        // Summer swaps Stocking for Swimwear and is the only scene with Swimwear.
        Dictionary<DressCategoryType, int> summer = new Dictionary<DressCategoryType, int>();
        summer.Add(DressCategoryType.Bottom, 6);
        summer.Add(DressCategoryType.Dress, 6);
        summer.Add(DressCategoryType.Shoes, 6);
        summer.Add(DressCategoryType.Swimwear, 6);
        summer.Add(DressCategoryType.Top, 6);
        summer.Add(DressCategoryType.Earrings, 1);
        summer.Add(DressCategoryType.Glasses, 2);
        summer.Add(DressCategoryType.Necklace, 2);
        summer.Add(DressCategoryType.Bracelet, 1);
        m_DressCount.Add(DressSceneType.Summer, summer);

        // Hair is listed only under Default, so hair is always looked up with the Default scene,
        // whatever the outfit's scene.
        Dictionary<DressCategoryType, int> defaultDress = new Dictionary<DressCategoryType, int>();
        defaultDress.Add(DressCategoryType.Hair, 8);
        m_DressCount.Add(DressSceneType.Default, defaultDress);
    }
    /// <summary>
    /// Only Summer and Default get menus; the Default list also serves every other scene.
    /// </summary>
    private void InitCategory()
	{
        m_DressCategoryDict = new Dictionary<DressSceneType, List<DressCategoryType>>();
        // Acessory has no entry in any count table, unlike the other menu categories.
        List<DressCategoryType> summer = new List<DressCategoryType>{
			DressCategoryType.Dress, 
			DressCategoryType.Top, 
            DressCategoryType.Bottom, 
            DressCategoryType.Shoes, 
            DressCategoryType.Swimwear,
            DressCategoryType.Acessory
		};
        m_DressCategoryDict.Add(DressSceneType.Summer, summer);
		List<DressCategoryType> leisure = new List<DressCategoryType>{
			DressCategoryType.Dress, 
			DressCategoryType.Top, 
            DressCategoryType.Bottom, 
            DressCategoryType.Stocking, 
            DressCategoryType.Shoes,
            DressCategoryType.Acessory
		};
        m_DressCategoryDict.Add(DressSceneType.Default, leisure);
	}
	/// <summary>
	/// Returns a new array on each call, so callers may change it; unknown scenes get the Default
	/// list.
	/// </summary>
	public DressCategoryType[] GetSceneCategory(DressSceneType scene)
    {
        if (m_DressCategoryDict.ContainsKey(scene))
        {
            return m_DressCategoryDict[scene].ToArray();
        }
        else
        {
            return m_DressCategoryDict[DressSceneType.Default].ToArray();
        }
    }
    /// <summary>
    /// Keeps the categories of the scene's count table that pass IsAcessory, in the dictionary's
    /// enumeration order; an unknown scene gives an empty list.
    /// </summary>
    public List<DressCategoryType> GetAcessory(DressSceneType scene)
    {
		List<DressCategoryType> acessoryList = new List<DressCategoryType>();
        if (m_DressCount.ContainsKey(scene))
        {
			Dictionary<DressCategoryType,int> curSceneDress = m_DressCount[scene];
			foreach(KeyValuePair<DressCategoryType,int> item in curSceneDress){
				DressCategoryType clothType = item.Key;
				if(clothType.IsAcessory()){
					acessoryList.Add(clothType);
				}
			}
        }
        return acessoryList;
    }
    /// <summary>
    /// Two-level lookup that returns 0 when either the scene or the category is missing:
    /// (Nightclub, Bracelet) gives 0 and (Default, Hair) gives 8.
    /// </summary>
    public int GetCount(DressSceneType scene, DressCategoryType category)
    {
        if (!m_DressCount.ContainsKey(scene))
        {
            return 0;
        }
        Dictionary<DressCategoryType, int> curSceneDress = m_DressCount[scene];
        if (!curSceneDress.ContainsKey(category))
        {
            return 0;
        }
        return curSceneDress[category];
    }
    /// <summary>
    /// Hair and Tattoo are the only categories excluded from colour changes.
    /// </summary>
    public static bool EnableColor(DressCategoryType category)
    {
        if (category == DressCategoryType.Hair || category == DressCategoryType.Tattoo)
        {
            return false;
        }
        return true;
    }

	// 获取基础换装数据 头发和默认服装
	public static List<CCDressItemData> GetBasicDressData(DressSceneType _Scene)
    {
		// Default is swapped for a random real scene first. Every result then starts with hair
		// style 1 in colour 1, followed by that scene's top, bottom and shoes. The third
		// constructor argument is the item index and the fourth the colour index, the same way
		// GetRandomDressData uses them.
		if(_Scene == DressSceneType.Default){
			_Scene = GetRandomSceneType();
		}
        List<CCDressItemData> basicDress = new List<CCDressItemData>();
        basicDress.Add(new CCDressItemData(DressSceneType.Default, DressCategoryType.Hair, 1, 1));
		// A scene matching none of these cases yields a list with only the hair entry.
		switch (_Scene)
        {
            case DressSceneType.Designer:
				basicDress.Add(new CCDressItemData(DressSceneType.Designer, DressCategoryType.Top, 5, 1));
				basicDress.Add(new CCDressItemData(DressSceneType.Designer, DressCategoryType.Bottom, 6, 1));
				basicDress.Add(new CCDressItemData(DressSceneType.Designer, DressCategoryType.Shoes, 6, 1));
                break;
            case DressSceneType.Leisure_A:
				basicDress.Add(new CCDressItemData(DressSceneType.Leisure_A, DressCategoryType.Top, 5, 1));
				basicDress.Add(new CCDressItemData(DressSceneType.Leisure_A, DressCategoryType.Bottom, 6, 1));
				basicDress.Add(new CCDressItemData(DressSceneType.Leisure_A, DressCategoryType.Shoes, 1, 1));
                break;
            case DressSceneType.Leisure_B:
				basicDress.Add(new CCDressItemData(DressSceneType.Leisure_B, DressCategoryType.Top, 1, 1));
				basicDress.Add(new CCDressItemData(DressSceneType.Leisure_B, DressCategoryType.Bottom, 6, 1));
				basicDress.Add(new CCDressItemData(DressSceneType.Leisure_B, DressCategoryType.Shoes, 2, 4));
                break;
			case DressSceneType.Nightclub:
				basicDress.Add(new CCDressItemData(DressSceneType.Nightclub, DressCategoryType.Top, 1, 1));
				basicDress.Add(new CCDressItemData(DressSceneType.Nightclub, DressCategoryType.Bottom, 5, 1));
				basicDress.Add(new CCDressItemData(DressSceneType.Nightclub, DressCategoryType.Shoes, 4, 1));
				break;
			case DressSceneType.Sports:
				basicDress.Add(new CCDressItemData(DressSceneType.Sports, DressCategoryType.Top, 6, 1));
				basicDress.Add(new CCDressItemData(DressSceneType.Sports, DressCategoryType.Bottom, 1, 1));
				basicDress.Add(new CCDressItemData(DressSceneType.Sports, DressCategoryType.Shoes, 5, 1));
				break;
			case DressSceneType.Summer:
				basicDress.Add(new CCDressItemData(DressSceneType.Summer, DressCategoryType.Top, 5, 1));
				basicDress.Add(new CCDressItemData(DressSceneType.Summer, DressCategoryType.Bottom, 2, 1));
				basicDress.Add(new CCDressItemData(DressSceneType.Summer, DressCategoryType.Shoes, 5, 3));
                break;
        }
        return basicDress;
    }

	// 随机一套换装数据，主要用于自定义换装的基础换装
	public List<CCDressItemData> GetRandomDressData(DressSceneType _SceneType, bool _SwimwearEnable = true)
    {
		// Output order is hair, then shoes, then the body pieces in the order chosen.
		if(_SceneType == DressSceneType.Default){
			_SceneType = GetRandomSceneType();
		}
        List<DressCategoryType> changeCategoryList = new List<DressCategoryType>();
        // 鞋子必选
        changeCategoryList.Add(DressCategoryType.Shoes);

		// 换全身还是单独的上下装？
		if (_SceneType == DressSceneType.Summer && _SwimwearEnable)
        {
            // Used only for Summer with swimwear allowed: 0 gives a dress, 1 a top and bottom,
            // anything else swimwear.
            int dress = CCRandom.Range(0, 3);
            if (dress == 0)
            {
                changeCategoryList.Add(DressCategoryType.Dress);
            }
            else if (dress == 1)
            {
                changeCategoryList.Add(DressCategoryType.Top);
                changeCategoryList.Add(DressCategoryType.Bottom);
            }
            else
            {
                changeCategoryList.Add(DressCategoryType.Swimwear);
            }
        }
        else
        {
            // Outside Summer, or with swimwear off, swimwear is never picked: 0 gives a dress and
            // 1 a top and bottom.
            int dress = CCRandom.Range(0, 2);
            if (dress == 0)
            {
                changeCategoryList.Add(DressCategoryType.Dress);
            }
            else if(dress == 1)
            {
                changeCategoryList.Add(DressCategoryType.Top);
                changeCategoryList.Add(DressCategoryType.Bottom);
            }
        }

        List<CCDressItemData> result = new List<CCDressItemData>();
        // Hair comes from the Default table's 8 styles whatever the scene, with a random colour.
        int randomHair = CCRandom.Range(1, GetCount(DressSceneType.Default, DressCategoryType.Hair) + 1);
        //随机邻近颜色
        int colorIndex = CCRandom.Range(1, 10);
        CCDressItemData hairData = new CCDressItemData(DressSceneType.Default, DressCategoryType.Hair, randomHair, colorIndex);
        result.Add(hairData);

        foreach (DressCategoryType category in changeCategoryList)
        {
            // Body pieces always use colour 1; a category missing from the scene's table has count
            // 0, which makes the bounds (1, 1).
            int randomIndex = CCRandom.Range(1, GetCount(_SceneType, category) + 1);
            result.Add(new CCDressItemData(_SceneType, category, randomIndex, 1));
        }
        return result;
    }
    /// <summary>
    /// Chooses categories the same way as GetRandomDressData. For each category already present in
    /// outList, the new index excludes that item's index so the piece visibly changes. Hair is
    /// still drawn fully at random.
    /// </summary>
    public List<CCDressItemData> GetRandomDressDataWithRemove(DressSceneType _SceneType, List<CCDressItemData> outList, bool _SwimwearEnable = true)
    {
        if (_SceneType == DressSceneType.Default)
        {
            _SceneType = GetRandomSceneType();
        }
        List<DressCategoryType> changeCategoryList = new List<DressCategoryType>();
        // 鞋子必选
        changeCategoryList.Add(DressCategoryType.Shoes);

        // 换全身还是单独的上下装？
        if (_SceneType == DressSceneType.Summer && _SwimwearEnable)
        {
            int dress = CCRandom.Range(0, 3);
            if (dress == 0)
            {
                changeCategoryList.Add(DressCategoryType.Dress);
            }
            else if (dress == 1)
            {
                changeCategoryList.Add(DressCategoryType.Top);
                changeCategoryList.Add(DressCategoryType.Bottom);
            }
            else
            {
                changeCategoryList.Add(DressCategoryType.Swimwear);
            }
        }
        else
        {
            int dress = CCRandom.Range(0, 2);
            if (dress == 0)
            {
                changeCategoryList.Add(DressCategoryType.Dress);
            }
            else if (dress == 1)
            {
                changeCategoryList.Add(DressCategoryType.Top);
                changeCategoryList.Add(DressCategoryType.Bottom);
            }
        }

        List<CCDressItemData> result = new List<CCDressItemData>();
        int randomHair = CCRandom.Range(1, GetCount(DressSceneType.Default, DressCategoryType.Hair) + 1);
        //随机邻近颜色
        int colorIndex = CCRandom.Range(1, 10);
        CCDressItemData hairData = new CCDressItemData(DressSceneType.Default, DressCategoryType.Hair, randomHair, colorIndex);
        result.Add(hairData);

        foreach (DressCategoryType category in changeCategoryList)
        {
            // A placeholder whose scene is Default means nothing is worn in this category. The
            // last matching item in outList wins, and a worn item whose scene is Default also
            // counts as nothing worn.
            CCDressItemData saveItem = new CCDressItemData(DressSceneType.Default, DressCategoryType.Acessory, 1, 1);
            foreach (CCDressItemData d in outList)
            {
                if (d.category == category)
                {
                    saveItem = d;
                }
            }

            if (saveItem.scene == DressSceneType.Default)
            {
                // Nothing worn in this category, so the index is picked freely, as in
                // GetRandomDressData.
                int randomIndex = CCRandom.Range(1, GetCount(_SceneType, category) + 1);
                result.Add(new CCDressItemData(_SceneType, category, randomIndex, 1));
            }
            else
            {
                // Builds candidates 1..count and drops the worn index: count 6 with index 3 worn
                // leaves [1,2,4,5,6], and one of them is picked. The worn item's scene isn't
                // compared, so its index is dropped even if it came from another scene.
                List<int> list = new List<int>();
                for (int i = 1; i <= GetCount(_SceneType, category); i++) {
                    list.Add(i);
                }
                list.Remove(saveItem.itemIndex);
                int randomInt = CCRandom.Range(0, list.Count);
                int index = list[randomInt];
                result.Add(new CCDressItemData(_SceneType, category, index, 1));
            }
        }
        return result;
    }
    /// <summary>
    /// Uniform pick among the six scenes of GetDressSceneTypeList; Default is never returned.
    /// </summary>
    public static DressSceneType GetRandomSceneType()
    {
		List<DressSceneType> sceneList = GetDressSceneTypeList();
        int random = CCRandom.Range(0,sceneList.Count);
        return sceneList[random];
    }
    /// <summary>
    /// Picks a scene ID the same way; the two lists have different orders, so one random index
    /// would not map between them.
    /// </summary>
    public static GameSceneID GetRandomDressScene()
    {
        List<GameSceneID> sceneList = GetDressSceneIDList();
        int random = CCRandom.Range(0, sceneList.Count);
        return sceneList[random];
    }
    /// <summary>
    /// Builds a new list on each call, so callers can change it freely.
    /// </summary>
    public static List<GameSceneID> GetDressSceneIDList()
    {
        List<GameSceneID> scenelist = new List<GameSceneID>(){
            GameSceneID.Dress_Designer, 
            GameSceneID.Dress_Leisure_A,
            GameSceneID.Dress_Leisure_B,
            GameSceneID.Dress_Nightclub,
            GameSceneID.Dress_Sports,
            GameSceneID.Dress_Summer
        };
		return scenelist;
    }
    public static List<DressSceneType> GetDressSceneTypeList()
    {
		List<DressSceneType> sceneList = new List<DressSceneType>(){
            DressSceneType.Summer,
			DressSceneType.Leisure_A,
			DressSceneType.Leisure_B,
			DressSceneType.Nightclub,
			DressSceneType.Designer,
			DressSceneType.Sports
		};
		return sceneList;
    }
}
