/*
 * Builds and runs the contest scene picker. InitUI loads four select items: free style, the daily
 * event, and contest items 03 and 04 from ContestData. It lays them out in a row, sets their gold
 * rewards and, unless the player is returning in the ready state, drops them in from above.
 * Picking a card records it and sets ContestData.CurSceneTag; it then either goes straight on
 * during the first-run guide or opens Contest_Scene_Popup. The popup's ready signal leads to
 * GoNext, which plays SelectAction. That flies the other cards away, centres the chosen one,
 * dispatches the select signal with its tag and fades the background out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using TabTale.Plugins.Ads.Monetization;
using System.Linq;
using TabTale;

public class ContestSelectControl : GameView {
	[Inject] public GameMainController m_MainControl { get; set;}
	[Inject] public ContestSelectSingal m_SelectSingal  { get; set;}
	[Inject] public ContestSceneReadySingal m_ReadySingal  { get; set;}

	[SerializeField] GridLayoutGroup m_SceneRoot;
	[SerializeField] SceneNextButton m_NextButton;
	[SerializeField] Image m_bg;


	/// <summary>
	/// Filled in display order: free, event, item 03, item 04. ShowAction, SetGuide and GoNext use
	/// the indices 0 to 3 directly.
	/// </summary>
	List<ContestSelectItem> m_ItemList = new List<ContestSelectItem>();
	ContestSelectItem m_SelectedItem;

	/// <summary>
	/// The free style card, which EnterNextStep selects when the next button is clicked.
	/// </summary>
	ContestSelectItem m_FreeItem;

	protected override void AddListeners () {
		base.AddListeners ();
		// ContestScenePopup dispatches this signal after its ready button closes it, and it moves
		// the selection on through GoNext.
		m_ReadySingal.AddListener (GoNext);
	}

	protected override void RemoveListeners () {
		base.RemoveListeners ();
		m_ReadySingal.RemoveListener (GoNext);
	}

	protected override void Start () {
		base.Start ();
		m_NextButton.onClick = EnterNextStep;
	}

	public void InitUI(){
		// Destroys cards from a previous call so they do not pile up under the grid.
		Clear();

		// Restores full white on the background images, undoing the fade-out left by an earlier
		// SelectAction.
		Image[] _bgImgs = m_bg.GetComponentsInChildren<Image> ();
		foreach (var img in _bgImgs) {
			img.color = Color.white;
		}

		ContestData.Instance.InitSceneTag ();

		ContestSelectItem _FreeItem = AddItem(ContestSceneTag.Free_Style);
		_FreeItem.ShowIconAction ();
		m_FreeItem = _FreeItem;

		var _eData = ContestEventData.Instance;
		ContestSelectItem _Event = AddItem(ContestEventData.EventSceneTag);
		_Event.ShowIconAction ();
		_Event.SetEventEnable (true);

		ContestSelectItem _Item01 = AddItem(ContestData.Instance.m_ItemData_03.scene_tag);
		_Item01.ShowState (ContestData.Instance.m_ItemData_03);

		ContestSelectItem _Item02 = AddItem(ContestData.Instance.m_ItemData_04.scene_tag);
		_Item02.ShowState (ContestData.Instance.m_ItemData_04);

		// The cards are added only after all four exist, and the add order fixes the indices that
		// the rest of the class relies on.
		m_ItemList.Add (_FreeItem);
		m_ItemList.Add (_Event);
		m_ItemList.Add (_Item01);
		m_ItemList.Add (_Item02);

		// The four slots sit 248 units apart, symmetric around x 0.
		CCPosition.SetLocal_X(_FreeItem.transform,-372);
		CCPosition.SetLocal_X(_Event.transform,-124);
		CCPosition.SetLocal_X(_Item01.transform,124);
		CCPosition.SetLocal_X(_Item02.transform,372);

		_FreeItem.onSelectClick = OnSelectClick;
		_Event.onSelectClick = OnSelectClick;
		_Item01.onSelectClick = OnSelectClick;
		_Item02.onSelectClick = OnSelectClick;

		// These rewards are read back through WinGold once a card is chosen.
		_FreeItem.SetGold (800);
		_Event.SetGold (1500);
		_Item01.SetGold (1000);
		_Item02.SetGold (1000);

		m_NextButton.gameObject.SetActive (false);

		// When returning in the ready state, the drop-in is skipped; CheckPopup reopens the popup
		// instead.
		if (ContestData.InReady == false) {
			StartCoroutine (ShowAction ());
		}
		if (m_MainControl.getGuideKey ("_2_step_finish") == false) {
			SetGuide ();
			CCFlurry.Count("First_Time_Flow_Contest_Choose_PopUp_Open");
		}

		CCFlurry.Count ("Contest_Choose_PopUp_Open");
	}

	ContestSelectItem AddItem(ContestSceneTag tag){
		ContestSelectItem _Item = CCLoad.Load<ContestSelectItem> ("Contest_SelectItem",m_SceneRoot.transform);
		_Item.SetInfo (tag);
		return _Item;
	}

	void Clear(){
		foreach (ContestSelectItem _item in m_ItemList) {
			GameObject.Destroy (_item.gameObject);
		}
		m_ItemList.Clear ();
	}

	/// <summary>
	/// Blocks touch and parks every card at local Y 768. After 0.5 s it drops them one by one to 0,
	/// each 0.2 s apart, so input comes back after about 1.3 s. On the first run it hides the event
	/// countdown and ends with the guide hand on the free card.
	/// </summary>
	IEnumerator ShowAction(){
		m_MainControl.SetTouchEnable (false);
		foreach (ContestSelectItem item in m_ItemList) {
			CCPosition.SetLocal_Y(item.transform,768);
		}

		yield return new WaitForSeconds (0.5f);
		if (m_MainControl.getGuideKey ("_2_step_finish") == false) {
			m_ItemList [1].HideCountDown ();
		}

		foreach (ContestSelectItem item in m_ItemList) {
			CCAction.MoveLocalY(item.gameObject,0,0.4f,LeanTweenType.easeOutBack);
			yield return new WaitForSeconds(0.2f);
			CCSound.Play(GameAudioType.Contest_Select_FlyDown);
		}
		if (m_MainControl.getGuideKey ("_2_step_finish") == false) {
			GameMainController.Guide.ShowTouch (m_ItemList [0].transform.position);
		}
		m_MainControl.SetTouchEnable (true);
	}

	IEnumerator SelectAction(){
		// Works on a copy, so removing the chosen card leaves m_ItemList untouched.
		List<ContestSelectItem> _TempList = new List<ContestSelectItem> (m_ItemList.ToArray());
		_TempList.Remove(m_SelectedItem);

		foreach (ContestSelectItem item in _TempList) {
			CCAction.MoveLocalY (item.gameObject,768,0.4f,LeanTweenType.easeInOutSine);
		}

		yield return new WaitForSeconds (0.2f);
		// The others start flying off first. After 0.2 s the chosen card slides to x 0 over 0.4 s,
		// and the next wait lets it arrive before it is hidden.
		CCAction.MoveLocalX (m_SelectedItem.gameObject,0,0.4f,LeanTweenType.linear);

		yield return new WaitForSeconds (0.4f);

		Image[] _bgImgs = m_bg.GetComponentsInChildren<Image> ();

		m_SelectedItem.gameObject.SetActive (false);
		// The select signal carries the chosen tag, after the card itself has been hidden.
		m_SelectSingal.Dispatch (m_SelectedItem.SceneTag);

		// Fades every background image from alpha 1 to 0 over 0.5 s. The loop exits on the frame
		// where time clamps to 0.5, so the last alpha written is exactly 0.
		float m_time = 0.5f;
		float time = 0;
		while (true) {
			time += Time.deltaTime;
			if(time > m_time){
				time = m_time;
			}

			float alpha = 1 - time / m_time;
			foreach (var img in _bgImgs) {
				img.color = new Color (1, 1, 1, alpha);
			}

			if (time >= m_time) {
				break;
			}
			yield return new WaitForEndOfFrame();
		}
	}

	/// <summary>
	/// CurSceneTag is set before the popup opens, because the popup uses it for its title.
	/// </summary>
	void OnSelectClick(ContestSelectItem _item){
		m_SelectedItem = _item;
		ContestData.CurSceneTag = _item.SceneTag;

		// During the first-run guide the popup is skipped and the selection goes on at once.
		if (m_MainControl.getGuideKey ("_2_step_finish") == false) {
			GoNext ();
			CCFlurry.Count("First_Time_Flow_Contest_Choose_PopUp_Selected");
			return;
		}

		m_MainControl.ShowPopup("Contest_Scene_Popup");
	}

	void EnterNextStep(CCButton button){
		m_NextButton.gameObject.SetActive (false);
		OnSelectClick (m_FreeItem);
	}
	/// <summary>
	/// Only the two contest items are flagged as entered; the free and event cards are not. The
	/// component of every card is disabled once the selection starts.
	/// </summary>
	void GoNext(){
		if (m_SelectedItem == m_ItemList [2]) {
			ContestData.Instance.m_ItemData_03.IsEnter = true;
		} else if (m_SelectedItem == m_ItemList [3]) {
			ContestData.Instance.m_ItemData_04.IsEnter = true;
		}
		StartCoroutine (SelectAction ());

		foreach (ContestSelectItem item in m_ItemList) {
			item.enabled = false;
		}
	}

	/// <summary>
	/// After a return in the ready state, it reselects the card whose tag matches CurSceneTag and
	/// reopens the popup. If no card matches, m_SelectedItem keeps its earlier value.
	/// </summary>
	public void CheckPopup(){
		if (ContestData.InReady == false) {
			return;
		}

		foreach (ContestSelectItem _item in m_ItemList) {
			if (_item.SceneTag == ContestData.CurSceneTag) {
				m_SelectedItem = _item;
				break;
			}
		}

		m_MainControl.ShowPopup ("Contest_Scene_Popup");
	}

	/// <summary>
	/// Dims the event card and puts both contest cards into guide state, leaving the free card as
	/// the only active choice.
	/// </summary>
	public void SetGuide(){
		m_ItemList [1].SetDrakState ();
		m_ItemList [2].SetGuideState ();
		m_ItemList [3].SetGuideState ();
	}

	public int WinGold {
		get {
			// With nothing selected, the reward falls back to 800, the free style amount.
			if (m_SelectedItem == null) {
				return 800;
			}
			return m_SelectedItem.WinGold;
		}
	}

}
