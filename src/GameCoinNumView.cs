/*
 * Shows the player's gold on a Text and plays an icon effect whenever gold is added. The amount
 * lives in the injected GameGoldModel, and the label is rewritten from it after every change.
 * AddCoin answers both the gold-move-finish and gold-add signals. Once everything is purchased,
 * the label shows "999+".
 */
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.impl;

public class GameCoinNumView : TabTale.GameView {
	public GameObject IconEffectObj;
	private Text mCoinText;
    private Animation mIconAni;
    private ParticleSystem mIconParticle;
	[Inject]
	public GameGoldModel m_gold { get; set; }	
	[Inject]
	public TabTale.Zenmenia.GoldMoveFinishSignal mGoldMoveFinishSignal{get; set;}
	[Inject]
	public TabTale.Zenmenia.GoldAddSignal m_GoldAddSingal{get; set;}

    [Inject]
    public GameMainController m_MainCtrl { get; set; }
    [Inject]
    public StoreUpdatePriceSignal m_PriceUpdate { get; set; }

	[SerializeField]
	private Transform m_FlyPos;

  
	protected override void AddListeners() {
        m_PriceUpdate.AddListener(OnBuy);
		
		base.AddListeners ();
		mGoldMoveFinishSignal.AddListener (AddCoin);
		m_GoldAddSingal.AddListener(this.AddCoin);
		// These components are cached before SetCoinText below, which writes to mCoinText.
		mCoinText = gameObject.GetComponent<Text>();
        mIconAni = IconEffectObj.GetComponent<Animation>();
        mIconParticle = IconEffectObj.GetComponentInChildren<ParticleSystem>();
        Debug.LogWarning("Gold Count : " + m_gold.Gold);
        SetCoinText(m_gold.Gold.ToString());
    }

	protected override void RemoveListeners() {
        m_PriceUpdate.RemoveListener(OnBuy);
        mCoinText = null;                        
		mGoldMoveFinishSignal.RemoveListener (AddCoin);
		m_GoldAddSingal.RemoveListener(this.AddCoin);
		base.RemoveListeners ();
	}

	public void AddCoin(int pNumber){
		m_gold.Gold+=pNumber;
        FlyNumberControl.Create(string.Format("+{0}", pNumber), m_FlyPos, true);

        // Stopping first makes each new gain replay the animation and particles from the start
        // instead of letting them continue from where they are.
        if (mIconAni.isPlaying)
        {
            mIconAni.Stop();
        }
        mIconAni.Play();
        if (mIconParticle.isPlaying)
        {
            mIconParticle.Stop();
        }

        mIconParticle.Play();
		SetCoinText (m_gold.Gold.ToString());
	}

	/// <summary>
	/// A loss updates only the model and the label, with no effect and no floating number.
	/// </summary>
	public void ReduceCoin(int pNumber){
		m_gold.Gold-=pNumber;
		SetCoinText (m_gold.Gold.ToString());
	}

	private void SetCoinText(string pText) {
        if(m_MainCtrl.IsPurchased(GameProductID.AllItems))
        {
            pText = "999+";
        }
		mCoinText.text=pText;
	}

    /// <summary>
    /// On a store update the label switches to "999+" as soon as the full unlock is owned, without
    /// waiting for the next gold change.
    /// </summary>
    private void OnBuy()
    {
        if (m_MainCtrl.IsPurchased(GameProductID.AllItems))
        {
            mCoinText.text = "999+";
        }
    }
}
