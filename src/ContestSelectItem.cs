/*
 * One card in the contest picker. It shows a scene's background and name, its gold reward, an
 * optional event marker with a countdown, and, for contest items, a ContestSelectState that can
 * keep it locked behind a rewarded video. A click goes to the mini store while a countdown shows
 * and the event isn't ready. Otherwise it goes to the state's rewarded-video flow if that handles
 * it, and only then does it highlight the card and call onSelectClick. Pressing pulses a highlight
 * image, and guide mode blocks both press and click. Releasing any state restarts the idle pulse
 * on every released card in the scene.
 */
using TabTale;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ContestSelectItem : CCButton {
    [Inject] public GameMainController m_MainControl { get; set;}
	[Inject] public StoreUpdatePriceSignal m_UpdatePriceSignal { get; set;}

	[SerializeField] ContestSceneTag m_SceneTag;
	[SerializeField] Image m_bg;
	[SerializeField] Image m_Selected;
	[SerializeField] Text m_NameText;
	[SerializeField] ContestCountDown m_CountDown;
	[SerializeField] GameObject m_EventObj;
	[SerializeField] ContestSelectState m_State;
	[SerializeField] Text m_GoldText;

	/// <summary>
	/// Handle of the running highlight pulse, kept so that HideSelected can stop it.
	/// </summary>
	Coroutine m_SelectedCoroutine;

	/// <summary>
	/// Set by SetGuideState; it makes OnButtonPress and OnButtonClick return at once.
	/// </summary>
	bool InGuide;
	public Action<ContestSelectItem> onSelectClick = (x)=>{};
	public Action<ContestSelectItem> onCountFinish = (x)=>{};

	public ContestSceneTag SceneTag{
		get {
			return m_SceneTag;
		}
	}
	protected override void AddListeners () {
		base.AddListeners ();
		m_UpdatePriceSignal.AddListener (UpdateRV);
	}
	protected override void RemoveListeners () {
		base.RemoveListeners ();
		m_UpdatePriceSignal.RemoveListener (UpdateRV);
	}

	/// <summary>
	/// Buying the Contest product hides the countdown, which also lifts the mini store redirect in
	/// OnButtonClick.
	/// </summary>
	void UpdateRV(){
		if (m_MainControl.IsPurchased (GameProductID.Contest)) {
			m_CountDown.gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// The countdown appears only when the marker is being enabled, the event is not ready and
	/// Contest has not been bought.
	/// </summary>
	public void SetEventEnable(bool enable){
		if (m_EventObj != null) {
			m_EventObj.SetActive (enable);
		}
		if (enable) {
			if (ContestEventData.Instance.IsReady () == false) {
				if (m_MainControl.IsPurchased (GameProductID.Contest) == false) {
					ShowCountDown ();
				}
			}
		}
	}

	protected override void Awake () {
		base.Awake ();
		// OnButtonPress applies its own 1.02 press scale below.
		PressAnimation = false;
		m_CountDown.gameObject.SetActive (false);
		m_State.gameObject.SetActive (false);

		// Any state release calls OnReleased, which refreshes the pulse on all cards.
		m_State.action_OnReleased = OnReleased;

		if (m_EventObj != null) {
			m_EventObj.SetActive (false);
		}
		CCTool.SetImageOpacity (m_Selected, 0);
	}

	protected override void OnButtonClick () {
		if (InGuide) {
			return;
		}
        base.OnButtonClick();

		CCFlurry.Count("Contest_Choose_PopUp_Selected",new object[]{"Event",GetFluryName()});

		// While the countdown is visible and the event is not ready, the click opens the mini
		// store instead of selecting.
		if (m_CountDown.gameObject.activeSelf) {
			if (ContestEventData.Instance.IsReady () == false) {
				m_MainControl.ShowPopup ("Panel_MiniStore");
				MiniStoreManager.MiniStoreType = CCStoreType.ItemMini;
				return;
			}
		}

		// An active state that takes the click through ShowRV ends the click here, so a locked
		// card is never selected.
		if (ShowRV ()) {
			return;
		}

		HideSelected ();
		CCTool.SetImageOpacity (m_Selected, 1);

		onSelectClick.Invoke(this);
		GameMainController.Guide.Hide ();
	}

	public void SetInfo(ContestSceneTag _tag){
		m_SceneTag = _tag;
		CCLoad.SetSprite(m_bg,ContestData.GetSelectItemName(_tag),false);
		m_NameText.text = ContestData.GetContestName (_tag);
	}

	public void ShowCountDown(){
		m_CountDown.gameObject.SetActive (true);
		m_CountDown.OnFinish = OnCountFinished;
		m_CountDown.ShowCountDown ();
	}

	void OnCountFinished(){
		onCountFinish.Invoke (this);
	}

	bool IsEvent(){
		return m_EventObj != null && m_EventObj.activeSelf;
	}

	/// <summary>
	/// Attaches contest item data and rewarded-video info to the state. Unlocked cards start their
	/// idle pulse at once; locked ones wait for OnReleased.
	/// </summary>
	public void ShowState(ContestItemData itemData){
		m_State.gameObject.SetActive (true);
		m_State.ItemData = itemData;
		m_State.InitRVInfo (GameProductID.Contest, m_SceneTag.ToString());

		if (m_State.IsLocked == false) {
			ShowIconAction ();
		}
	}

	protected override void OnButtonPress ( bool press ) {
		if (InGuide) {
			return;
		}
        float scale = press ? 1.02f : 1;
        transform.localScale = Vector3.one * scale;

		if (press) {
			HideSelected ();
			m_SelectedCoroutine = StartCoroutine (ShowSelected ());
		} else {
			HideSelected ();
		}
    }

	/// <summary>
	/// Ping-pongs the highlight's opacity from 0 to 1 and back, 0.4 s each way, until HideSelected
	/// stops it.
	/// </summary>
	IEnumerator ShowSelected(){
		CCTool.SetImageOpacity (m_Selected, 0);

		float m_time = 0.4f;
		float time = 0;
		bool add = true;

		while(true){
			if(time >= m_time){
				add = !add;
				time = 0;
			}
			time += Time.deltaTime;
			if(time > m_time){
				time = m_time;
			}

			float alpha = time / m_time;
			if(add){
				CCTool.SetImageOpacity(m_Selected,alpha);
			}else{
				CCTool.SetImageOpacity(m_Selected,1 - alpha);
			}

			yield return new WaitForEndOfFrame();
		}
	}

	/// <summary>
	/// Stops any running pulse before clearing the highlight, so a new press never runs two pulses
	/// at once.
	/// </summary>
	void HideSelected(){
		if (m_SelectedCoroutine != null) {
			StopCoroutine (m_SelectedCoroutine);
		}
		CCTool.SetImageOpacity (m_Selected, 0);
	}

	/// <summary>
	/// Returns false when there is no state or it is hidden, as on the free, event and guide cards.
	/// </summary>
	public bool ShowRV(){
        if (m_State != null && m_State.gameObject.activeSelf) {
			return m_State.ShowRV ();
		}
		return false;
	}

	/// <summary>
	/// Cancels earlier tweens on the background first so that repeated calls don't stack. It then
	/// pulses between scale 1 and 1.03 every second.
	/// </summary>
	public void ShowIconAction () {
		LeanTween.cancel ( m_bg.gameObject );
		m_bg.transform.localScale = Vector3.one;
		LeanTween.scale(m_bg.gameObject,Vector3.one * 1.03f,1).setLoopPingPong();
	}
	/// <summary>
	/// Treated as released when no state is shown or the state is unlocked.
	/// </summary>
	public bool IsReleased(){
		if (m_State.gameObject.activeSelf == false || m_State.IsLocked == false) {
			return true;
		}
		return false;
	}
	/// <summary>
	/// Scans the whole scene, so one card's unlock refreshes the pulse on every released card.
	/// </summary>
	void OnReleased(ButtonStateControl button){
		var items = FindObjectsOfType<ContestSelectItem>();
		foreach (var _item in items) {
			if (_item.IsReleased ()) {
				_item.ShowIconAction ();
			}
		}
	}

	/// <summary>
	/// Blocks input, greys the card and stops its pulse; SetGuideDrak also hides the state object.
	/// </summary>
	public void SetGuideState(){
		InGuide = true;
		SetDrakState ();
		m_State.SetGuideDrak ();
	}

	public void SetDrakState(){
		m_State.SetGuideDrak ();
		LeanTween.cancel (m_bg.gameObject);
	}

	/// <summary>
	/// The analytics label is the tag name plus one of three suffixes, with the locked state
	/// checked before the event marker.
	/// </summary>
	string GetFluryName(){
		string state;
		if (m_State.IsLocked) {
			state = "RV_locked";
		} else if (IsEvent()) {
			state = "daily_unlcoeked";
		} else {
			state = "free";
		}
		return m_SceneTag.ToString () + "_" + state;
	}

	/// <summary>
	/// Stores the reward for WinGold and shows it with a plus sign, so 800 reads "+800".
	/// </summary>
	public void SetGold(int gold){
		WinGold = gold;
		m_GoldText.text = string.Format("+{0}",gold);
	}

	public int WinGold{get;set;}
	public void HideCountDown(){
		m_CountDown.gameObject.SetActive (false);
	}

}
