/*
 * Works like StoreItemButton but as a popup view. It resolves its product in Start, tolerates a
 * missing item config by leaving m_ID null, and looks up the IAP id through the item config model
 * on each price update. A click starts a purchase without handling its result, so state changes
 * only when PurchasedItemSignal reaches OnPurchase. OnPurchase then updates the inventory, asks
 * all listeners to refresh, and runs afterPurchased. TestID writes a step-by-step trace of the
 * product lookup and both purchase checks into the Name label.
 */
using TabTale;
using TabTale.Zenmenia;

using System;
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.injector;
using System.Runtime.CompilerServices;
using TabTale.StoreServices;

public class StoreItemTest : CCPopupView
{   

    #region Glm

        [Inject]
        public PurchasedItemSignal m_PurchasedSignal
        {
            get;
            set;
        }
        
        [Inject]
        public NetworkCheck m_Network
        {
            get;
            set;
        }
        
        [Inject]
        public StoreManager m_StoreManager
        {
            get;
            set;
        }

        [Inject]
        public StoreUpdatePriceSignal m_RequestUpdatePriceSignal
        {
            get;
            set;
        }
        

        [Inject]
        public ItemConfigModel m_ItemConfigModel
        {
            get;
            set;
        }
        
        [Inject]
        public InventoryStateModel m_Inventory
        {
            get;
            set;
        }

        [Inject]
        public IBillingService m_BillingService 
        {
            get;
            set;
        }
        
        [Inject]
        public GameMainController m_MainControl
        {
            get;
            set;
        }

        [Inject]
        public ProducteItemClickSingle m_ProducteClickSingle
        {
            get;
            set;
        }

    #endregion

    #region Parameter
    
    [SerializeField] private Text price;
    [SerializeField] private Text Name;
    
    /// <summary>
    /// Set in the Inspector; selects both the StoreData entry and the label that OnItemClick sends.
    /// </summary>
    [SerializeField] private GameProductID m_StoreItemID;

    private ItemConfigData m_ItemConfig;
    private string m_ID;

    #endregion

    #region Function

    public GameProductID ProductID
    {
        get{ return m_StoreItemID; }
    }

    /// <summary>
    /// Empty delegate by default; OnPurchase calls it after the price refresh has been requested.
    /// </summary>
    public Action afterPurchased = () => {  } ;

    protected override void AddListeners()
    {
        base.AddListeners();
        
        m_PurchasedSignal.AddListener(OnPurchase);
        m_RequestUpdatePriceSignal.AddListener(UpdatePrice);
    }

    protected override void RemoveListeners()
    {
        base.RemoveListeners();
        
        m_PurchasedSignal.RemoveListener(OnPurchase);
        m_RequestUpdatePriceSignal.RemoveListener(UpdatePrice);
    }

    protected override void Start()
    {
        base.Start();

        string key = StoreData.Instance.GetProductKey(m_StoreItemID);
        
        m_ItemConfig = m_ItemConfigModel.GetItem(key);

        // m_ID stays null when the item config is missing; IsPurchased then reports false, and
        // UpdatePrice changes nothing.
        m_ID = m_ItemConfig != null ? m_ItemConfig.id : null;

        UpdatePrice ();
    }

    protected void OnButtonClick ()
    {

        // Owned products only log; OnItemClick runs afterwards in every branch.
        if (IsPurchased ()) {
            Debug.LogWarning ("Is Already Buy Item");
        } else {
            Debug.Log("=============1");
            if(m_Network.HasInternetConnection()) {
               // The returned result is not used here; inventory changes come only through
               // PurchasedItemSignal reaching OnPurchase.
               m_StoreManager.BuyItem (m_ItemConfig.id);
            }
            else {
                m_Network.ShowNoConnectionPopup();
            }
        }
        OnItemClick();
    }

    public void OnPurchase(ItemConfigData purchasedItem)
    {
        // Guards against a product without an item config, which Start allows.
        if (m_ItemConfig == null) {
            return;
        }
        if (purchasedItem.id != m_ItemConfig.id) {
            return;
        }
        
        string allPack = StoreData.Instance.GetProductKey (GameProductID.FullVersion);
        // A full version purchase gives each of the nine StoreData ids quantity 1; any other
        // product marks only itself and may complete the full set.
        if (purchasedItem.id == allPack) {

            foreach(var item in StoreData.Instance.m_ConfigData) {
                m_Inventory.SetQuantity(item.Value.id,1);
            }

        } else {
            
            m_Inventory.SetQuantity (m_ItemConfig.id, 1);
            CheckFullVersion(); 
        }

        // Asks every listening button to refresh, then runs afterPurchased.
        m_RequestUpdatePriceSignal.Dispatch ();
        afterPurchased ();
    }

    private bool NotPurchased(GameProductID ID) {

        if(m_MainControl.IsPurchased(ID)) { 
            return false;
        }

        return true;
    }

    //Purchased full version
    private void CheckFullVersion()
    {
        // The same chain as in the store button: the first of the eight single products not owned
        // ends the check, so the full version is granted only when all eight are owned.
        if (NotPurchased (GameProductID.HairSalon)) {
            return;
        }
        if (NotPurchased (GameProductID.DUDesigner)) {
            return;
        }
        if (NotPurchased (GameProductID.DUSport)) {
            return;
        }
        if (NotPurchased (GameProductID.DUUrban)) {
            return;
        }
        if (NotPurchased (GameProductID.PersonalShopper)) {
            return;
        }
        if (NotPurchased (GameProductID.Contest)) {
            return;
        }
        if (NotPurchased (GameProductID.AllItems)) {
            return;
        }
        if (NotPurchased (GameProductID.NoAds)) {
            return;
        }

        string fullPack = StoreData.Instance.GetProductKey (GameProductID.FullVersion);
        m_Inventory.SetQuantity (fullPack, 1);
    }

    /// <summary>
    /// A null or empty IAP config id counts as non-consumable; otherwise the billing service
    /// decides.
    /// </summary>
    private bool IsConsumableItem ()
    {
        if (!String.IsNullOrEmpty (m_ItemConfigModel.GetIAPConfigID (m_ItemConfig.id))) {
            return m_BillingService.IsConsumable (m_ItemConfigModel.GetIAPConfigID (m_ItemConfig.id));
        }
        
        return false;
    }

    private bool IsPurchased()
    {
        // Without a resolved item id the product counts as not purchased, whatever the controller
        // would report.
        if (m_ID != null && m_ID != string.Empty) {
            return m_MainControl.IsPurchased(m_StoreItemID);
        }

        return false;
    }

    public void UpdatePrice () {
        if (IsPurchased ()) {

            //更换显示的文字
            if( this.Name != null ) {
                this.Name.text = GameLocalization.Get("txt_store_no_ads");
                price.gameObject.SetActive(false);
            }
            else {
                price.text = GameLocalization.Get("txt_store_product_unlocked");
            }

            // Name is used here without the null check above, so a NoAds item needs a Name label.
            if(ProductID == GameProductID.NoAds) {
                this.Name.transform.localPosition = new Vector3(0,3.6f,0);
            }
        
        } else if (m_ItemConfig != null) {
            
            // Resolves the IAP id again on each refresh instead of caching it.
            string iapConfigID = m_ItemConfigModel.GetIAPConfigID(m_ItemConfig.id);
            string estimatedPriceString = m_BillingService.GetLocalizedPriceString(iapConfigID);
            
            if(!String.IsNullOrEmpty(estimatedPriceString)) {          
                
                price.text = estimatedPriceString;
            } 
            
            //更换显示的文字
            if( this.Name != null ) {
                this.Name.text = GameLocalization.Get("txt_store_remove_ads");
                // With a Name label present, the price is hidden even for unowned products, after
                // its text has been set.
                price.gameObject.SetActive(false);
            }
        }
    }

    private void OnItemClick() {
        // Unlisted products leave the value empty and dispatch nothing.
        string value = string.Empty;

        switch (m_StoreItemID) {
            case GameProductID.AllItems:
                value = "AllItems";
                break;
            case GameProductID.FullVersion:
                value = "Full_VerSion";
                break;
            case GameProductID.NoAds:
                value = "NoAds";
                break;
            case GameProductID.HairSalon:
                value = "Hairsalon";
                break;
            case GameProductID.DUDesigner:
                value = "Dudesigner";
                break;
            case GameProductID.DUUrban:
                value = "Duurban";
                break;
            case GameProductID.DUSport:
                value = "Dusport";
                break;
            case GameProductID.PersonalShopper:
                value = "Personal";
                break;
            case GameProductID.Contest:
                value = "Contest";
                break;
        }
        if (string.IsNullOrEmpty(value)) {
            return;
        }
        m_ProducteClickSingle.Dispatch (value);
    }

    /// <summary>
    /// Rewrites the Name label after each step, so the label shows how far the trace got even if a
    /// later step throws.
    /// </summary>
    public void TestID() {
        
        string text = "Test value\n";
        this.Name.text = text;
        
        string str_itemID = StoreData.Instance.GetProductKey(m_StoreItemID);
        
        text += "GameProductID.FullVersion = " + m_StoreItemID.ToString() + "\n";
        this.Name.text =text;
        
        text += "itemID = " + str_itemID + "\n";
        this.Name.text = text;

        text += "m_ItemConfigModel = " + m_ItemConfigModel + "\n";
        this.Name.text = text;

        // Replaces the cached m_ItemConfig with a fresh lookup.
        m_ItemConfig = m_ItemConfigModel.GetItem(str_itemID);

        if(m_ItemConfig == null) {
            
            text += "m_ItemConfig == null\n";
            
        }
        else {
            
            text += "ItemConfig_id = " + m_ItemConfig.id + "\n";
        }
        this.Name.text = text;


        string str_StoreData_itemID = StoreData.Instance.GetProductKey(m_StoreItemID);
        
        text += "StoreData_key = " + str_StoreData_itemID + "\n";
        this.Name.text = text;

        // Queries the billing service with the store key itself rather than an IAP id, and appends
        // one of two status lines.
        if(m_BillingService.IsPurchased(str_StoreData_itemID)) {
            
            text += "m_BillingService 已购买\n";
        }
        else {
            
            text += "m_BillingService 未购买\n";
        }
        this.Name.text = text;

        // Checks the inventory with the same key and appends one of two status lines.
        if(m_Inventory.HasItem(str_StoreData_itemID)) {
            
            text += "m_Inventory 已购买\n";
        }
        else {
            
            text += "m_Inventory 未购买\n";
        }
        this.Name.text = text;
    }

    #endregion
}
