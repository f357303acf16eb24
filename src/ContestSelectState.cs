/*
 * Lock display for a contest select card. It counts the card as unlocked once ItemData records a
 * released rewarded video, and otherwise leaves the decision to ButtonStateControl. The background
 * and scene icon are tinted grey while locked or free and white once released. OnRvReleased saves
 * the release in ItemData and plays a particle and a sound at the card.
 */
using TabTale;
using UnityEngine;
using UnityEngine.UI;
using TabTale.Plugins.Ads.Monetization;

public class ContestSelectState : ButtonStateControl {
	[SerializeField] Image m_Bg;
	[SerializeField] Image m_SceneIcon;

	public ContestItemData ItemData;
	Color m_LockColor = new Color(0.7f,0.7f,0.7f,1);

	protected override void UpdateLockState(){
		if (ItemData.IsRVReleased == true) {
			IsLocked = false;
		} else {
			base.UpdateLockState ();
		}
	}

	protected override void SetLockState () {
		base.SetLockState ();
		m_Bg.color = m_LockColor;
		m_SceneIcon.color = m_LockColor;
	}

	protected override void SetFreeState () {
		base.SetFreeState ();
		m_Bg.color = m_LockColor;
		m_SceneIcon.color = m_LockColor;
	}

	protected override void SetReleasedState () {
		base.SetReleasedState ();
		m_Bg.color = Color.white;
		m_SceneIcon.color = Color.white;
	}

	protected override void OnRvReleased () {
		ItemData.IsRVReleased = true;

		GameObject obj = CCLoad.LoadGameObject ("particle_getfree", transform.parent,true);
		obj.transform.position = transform.position;

		CCSound.Play (GameAudioType.Button_Open);
	}

	/// <summary>
	/// Greys the images and hides the whole state object. ContestSelectItem.ShowRV then returns
	/// false, and IsReleased returns true.
	/// </summary>
	public void SetGuideDrak(){
		m_Bg.color = m_LockColor;
		m_SceneIcon.color = m_LockColor;

		gameObject.SetActive (false);
	}
}
