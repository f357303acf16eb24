/*
 * Declares the store signals and a button that buys one product and keeps its label in step with
 * its purchase state. On Awake the button turns its GameProductID into a store id through
 * StoreData, loads the item config and the IAP id, and fills in the price. A click either warns
 * that the product is already owned or, when online, starts a purchase. A successful purchase runs
 * afterPurchased, records the item in the inventory, and broadcasts PurchasedItemSignal and
 * StoreUpdatePriceSignal so that every button refreshes.
 */
using TabTale;
using TabTale.Zenmenia;

using System;
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.injector;
using System.Runtime.CompilerServices;
using TabTale.StoreServices;

/// <summary>
/// Carries no data; every listening button reruns UpdatePrice.
/// </summary>
public class StoreUpdatePriceSignal : strange.extensions.signal.impl.Signal { }
/// <summary>
/// Sent after a successful purchase; each button compares the item id and ignores other products.
/// </summary>
public class PurchasedItemSignal : strange.extensions.signal.impl.Signal<ItemConfigData> { }

public class StoreItemButton : CCButton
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

        [Inject]
        public PurchasedIAPSignal purchasedIAPSignal
        {
            get;
            set;
        }

        /// <summary>
        /// A second injection of the same service type: OnPurchase reads this one, while
        /// UpdatePrice uses m_BillingService.
        /// </summary>
        [Inject]
        public IBillingService billingService
        {
            get;
            set;
        }

        [Inject]
        public IAPConfigModel m_IAPConfigModel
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
    [SerializeField] private GameProductID m_ProductID;

    private ItemConfigData m_ItemConfig;
    private string m_IapID;
    private string m_ItemID;

    /// <summary>
    /// When set, the button pulses between scales 0.92 and 1.0 and uses its own press handling.
    /// </summary>
    [SerializeField] private bool m_AnimationEnable;

    #endregion

    #region Function

    public GameProductID ProductID
    {
        get{ return m_ProductID; }
    }

    /// <summary>
    /// Starts as an empty delegate so it can be called without a null check; owners replace it to
    /// react to a purchase.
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

	protected override void Awake()
	{
		base.Awake ();

		string key = StoreData.Instance.GetProductKey(m_ProductID);
		m_ItemConfig = m_ItemConfigModel.GetItem(key);
        // m_ItemConfig is read here without a null check, so the product must exist in the item
        // config model.
        m_IapID = m_IAPConfigModel.GetIAPId(m_ItemConfig.id);
        m_ItemID = m_ItemConfig.id;
		
		// Cleared first so that a missing localized price leaves the label blank.
		price.text = string.Empty;
		UpdatePrice ();
	}

    protected override void Start()
    {
        base.Start();
    }

    protected override void OnEnable()
    {
        base.OnEnable();

        if(m_AnimationEnable) {
            PlayPingpong();
        }
    }

    public void PlayPingpong() {
        // Cancels earlier tweens on this object so that ping-pong loops do not stack.
        LeanTween.cancel(gameObject);
        transform.localScale = Vector3.one * 0.92f;
        LeanTween.scale(gameObject, Vector3.one * 1.0f, 0.7f).setLoopPingPong();
    }

    protected override void OnButtonPress(bool press) {
        if(m_AnimationEnable) {
            if(m_Enable == false) {
                return;
            }
            if(PressAnimation == false) {
                return;
            }

            // While held, the button stays at 1.0 with the pulse stopped; on release the 0.8 scale
            // is at once replaced by PlayPingpong's 0.92 start.
            float v = (press == true) ? 1.0f : 0.8f;
            transform.localScale = Vector3.one * v;

            onPress(this,press);

            LeanTween.cancel(gameObject);
            if(press == false) {
                PlayPingpong();
            }
        }
        else {

            base.OnButtonPress(press);
        }
    }

	protected override void OnButtonClick ()
	{
		base.OnButtonClick ();

        // Owned products only log a warning; OnItemClick below still fires in every branch,
        // including when offline.
        if (IsPurchased ()) {
            Debug.LogWarning ("Is Already Buy Item");
        } else {
            Debug.Log("=============1");
            if(m_Network.HasInternetConnection()) {
               // Done registers OnPurchaseFinished to run once the purchase result arrives.
               m_StoreManager.BuyItem (m_ItemID).Done(OnPurchaseFinished);
            }
            else {
                m_Network.ShowNoConnectionPopup();
            }
        }
        OnItemClick();
	}

    private void OnPurchaseFinished(BuyItemResult pResult)
    {
        // Any result other than Success leaves the inventory and the labels unchanged.
        if (pResult.resultCode != enTransactionResultCodes.Success) {
            return;
        }
        
        afterPurchased ();
        // This button handles the item directly, and the dispatch then reaches every listening
        // button, this one included.
        OnPurchase (m_ItemConfig);
        m_PurchasedSignal.Dispatch (m_ItemConfig);
        m_RequestUpdatePriceSignal.Dispatch ();
    }
	
    public void OnPurchase(ItemConfigData purchasedItem)
    {
        // Buttons for other products return here, so only the matching button writes the
        // inventory.
        if (purchasedItem.id != m_ItemID) {
            return;
        }
        
        // Returns early unless the billing service reports the IAP id as purchased.
        bool isConsumableItem = billingService.IsPurchased(m_IapID); 
        if(!isConsumableItem) {
            return;
        }
        
        string allPack = StoreData.Instance.GetProductKey (GameProductID.FullVersion);
        // Buying the full version sets quantity 1 for each of the nine ids in StoreData, the full
        // version id included.
        if (purchasedItem.id == allPack) {

            foreach(var item in StoreData.Instance.m_ConfigData) {
                m_Inventory.SetQuantity(item.Value.id,1);
            }

        } else {
            
            m_Inventory.SetQuantity (m_ItemID, 1);
            CheckFullVersion(); 
        }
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
        // Stops at the first of the eight single products that is not reported as purchased, so
        // the full version id gets quantity 1 only when all eight are owned; owning everything
        // except NoAds grants nothing.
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

    private bool IsPurchased()
    {
        return m_MainControl.IsPurchased (m_ProductID);
    }

    public void UpdatePrice () {
        // Owned products show the no-ads text and hide the price when a Name label exists;
        // otherwise the price label shows the unlocked text.
        if (IsPurchased ()) {

            //更换显示的文字
            if( this.Name != null ) {
                this.Name.text = GameLocalization.Get("txt_store_no_ads");
                price.gameObject.SetActive(false);
            }
            else {
                
                price.resizeTextForBestFit = false;
                price.text = GameLocalization.Get("txt_store_product_unlocked");
            }

            // Name is used here without the null check above, so a NoAds button needs a Name
            // label.
            if(ProductID == GameProductID.NoAds) {
                this.Name.transform.localPosition = new Vector3(0,3.6f,0);
            }
		
        } else if (m_ItemConfig != null) {
            
            string iapConfigID = m_IapID;
            // Uses the IAP id cached in Awake; an empty result keeps the previous price text.
            string estimatedPriceString = m_BillingService.GetLocalizedPriceString(iapConfigID);
            
            if(!string.IsNullOrEmpty(estimatedPriceString)) {
                           
                price.resizeTextForBestFit = false;
                price.text = estimatedPriceString; 
            }
            
            //更换显示的文字
            if( this.Name != null ) {
                this.Name.text = GameLocalization.Get("txt_store_remove_ads");
            }
        }
    }

    private void OnItemClick() {
        // Products with no case keep the empty string, and nothing is dispatched for them.
        string value = string.Empty;

        switch (m_ProductID) {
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
        // Sends the fixed product label on every click, whether the product is owned or not.
        m_ProducteClickSingle.Dispatch (value);
    }

    #endregion
}

public class ProducteItemClickSingle : strange.extensions.signal.impl.Signal<string> { }
