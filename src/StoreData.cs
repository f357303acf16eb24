/*
 * Holds the fixed store catalogue. StoreConfigData describes one product by its store id and name
 * and turns it into JSON for the IAP and item config records, and StoreData maps each
 * GameProductID to one such entry. The shared instance is created on first access to Instance and
 * fills its table in the constructor, so GetProductKey never sees an empty map. The store buttons
 * use these ids as item ids and as inventory keys.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class StoreConfigData {
	
	public GameProductID               productID;
	
	public string                      id;
	public string                      name;
    public bool                        noAdsIap;
	public string                      keyName;

	public StoreConfigData(string _id, string _name, bool _IsNOAds = false ) {
		id                      = _id;
		name                    = _name;
        noAdsIap                = _IsNOAds;
	} 
    
	public string GetDBIAPData()
	{
        TabTale.IAPConfigData tempDB  = new TabTale.IAPConfigData ();
        
        tempDB.id                     = this.id;
        // The IAP id equals the product id, so both records share one key.
        tempDB.iapId                  = this.id;
        tempDB.name                   = this.name;
        tempDB.description            = String.Empty;
        tempDB.store                  = String.Empty;
        // Every product is registered as non-consumable.
        tempDB.consumable             = false;
        tempDB.noAdsIap               = this.noAdsIap;

        return JsonMapper.ToJson (tempDB);
	}
	
	public string GetDBItemData()
	{
        TabTale.ItemConfigData tempDB = new TabTale.ItemConfigData ();

        tempDB.id                     = this.id;
        tempDB.name                   = this.name;
        // Links the item record to the IAP record with the same id that GetDBIAPData writes.
        tempDB.iapConfigId            = this.id;
        tempDB.category               = "Store_Product";

        return JsonMapper.ToJson (tempDB);
	}
}

public class StoreData {
    
    private static StoreData  _this;
    
    public Dictionary<GameProductID,StoreConfigData> m_ConfigData = new Dictionary<GameProductID, StoreConfigData>();

    /// <summary>
    /// The public constructor fills a new table as well, so an instance made directly is separate
    /// from Instance.
    /// </summary>
    public StoreData()
    {
        InitInfo();
    }

    public static StoreData Instance
    {
        get
        {
            if(_this == null) {
                _this = new StoreData();
            }
            return _this;
        }
    }

    protected void InitInfo() {

        // The full version and no-ads entries both carry the no-ads flag, set after construction
        // rather than through the constructor argument.
        StoreConfigData fullData = new StoreConfigData("com.zenmenia.shoppinggirl.fullversion",    "fullversion");
        fullData.noAdsIap = true;

        // Dictionary.Add throws on a repeated key, so each GameProductID may be added only once.
        m_ConfigData.Add(GameProductID.FullVersion, fullData); 

		StoreConfigData hairSalonData = new StoreConfigData("com.zenmenia.shoppinggirl.hairsalon",       "hairsalon");
		m_ConfigData.Add(GameProductID.HairSalon, hairSalonData);

		StoreConfigData dudesignerData = new StoreConfigData("com.zenmenia.shoppinggirl.dudesigner",     "dudesigner");
		m_ConfigData.Add(GameProductID.DUDesigner, dudesignerData);
		
		StoreConfigData duurbanData = new StoreConfigData("com.zenmenia.shoppinggirl.duurban",           "duurban");
		m_ConfigData.Add(GameProductID.DUUrban, duurbanData);
		
		StoreConfigData dusportData = new StoreConfigData("com.zenmenia.shoppinggirl.dusport",           "dusport");
		m_ConfigData.Add(GameProductID.DUSport, dusportData);

		StoreConfigData allItemsData = new StoreConfigData("com.zenmenia.shoppinggirl.allitems",         "allitems");
        m_ConfigData.Add(GameProductID.AllItems, allItemsData);
		
		StoreConfigData personalData = new StoreConfigData("com.zenmenia.shoppinggirl.personal",         "personal");
		m_ConfigData.Add(GameProductID.PersonalShopper, personalData);
		
		StoreConfigData contestData = new StoreConfigData("com.zenmenia.shoppinggirl.contest",           "contest");
		m_ConfigData.Add(GameProductID.Contest, contestData);


        StoreConfigData noADSData = new StoreConfigData("com.zenmenia.shoppinggirl.noads",           "noads");
        noADSData.noAdsIap = true;
        m_ConfigData.Add(GameProductID.NoAds , noADSData);

    }

    public string GetProductKey(GameProductID ID) {
        // An unknown id logs an error and returns an empty string instead of throwing, and callers
        // then look items up with that empty key.
        if(m_ConfigData.ContainsKey (ID)) {
            return m_ConfigData[ID].id;
        }
        
        Debug.LogError(string.Format("{0} is not in StoreData" , ID));
        return string.Empty;
    }
}
