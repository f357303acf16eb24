/*
 * Sets up the cover page. It hides the main character and spawns two dressed characters with
 * shopping bags. PlayStart builds the scene and dispatches the keep signal with true. The
 * KeepSignal coroutine waits 0.1 seconds, dispatches false, hides the transition overlay and plays
 * the start-button animation. Back presses use the default action, and the Scene_Back button
 * resets the scene state before the base class handles it.
 */
using UnityEngine;
using System.Collections;
using TabTale;
using TabTale.Zenmenia;

public class GameCoverPageManager : CCSceneBase 
{
	float tShadowOffsetY;

    [Inject]
    public ShowOrHideMoreAppsSignal moreAppsSignal { get; set; }
    [Inject]
    public GameKeepTransitionSignal m_KeepSignal { get; set; }

    [SerializeField]
    private Transform mPlayerParent;
    [SerializeField]
    private GameObject mSceneTransition;
    [SerializeField]
    private Animation m_StartBtnAnim;

    protected override void PlayStart() 
    {
        // The transition overlay is shown only when the previous scene was this cover page, and
        // the coroutine hides it under the same condition.
        if (m_MainController.gameData.lastSceneId == GameSceneID.COVER && mSceneTransition != null)
        {
            mSceneTransition.SetActive(true);
        }
        m_KeepSignal.Dispatch(true);
        CCBehavior.SetSceneState("From_Other", "cover_page");
        base.PlayStart();
		
		m_CharacterManager.MainCharacter.SetActive(false);
	
		CCCharacterControl ccr_ch = CCCharacterControl.CreateCharacter(GameCharacterID.Character_1, mPlayerParent); 
		CCSceneAnimationData saData = new CCSceneAnimationData();
		saData.SetStanbyData(m_GameData.CA_Cover_Left);
		ccr_ch.Animation.SetAnimationData(saData);
		ccr_ch.Animation.SwitchAnimation();	 
		// The two characters mirror each other: x is −0.9 and 1, depth is 4.2 for both, and they
		// are turned 165 and −165 degrees about the vertical axis. Each shopping bag copies its
		// character's position and rotation.
		ccr_ch.transform.localPosition = new Vector3(-0.9f, -1.01f, 4.2f) ; 
		ccr_ch.transform.localEulerAngles = Vector3.up * 165f;
		ccr_ch.Dress.AddDress(new CCDressItemData(DressSceneType.Default, DressCategoryType.Hair,3,4));
		ccr_ch.Dress.AddBasic(DressSceneType.Leisure_A);	
        GameObject shoppingBag = CCLoad.LoadGameObject("map_shoppingbag_left", mPlayerParent, true);
        shoppingBag.transform.localPosition = new Vector3(-0.9f, -1.01f, 4.2f);
        shoppingBag.transform.localEulerAngles = Vector3.up * 165f;
        ccr_ch = CCCharacterControl.CreateCharacter(GameCharacterID.Character_2, mPlayerParent);
		// The same CCSceneAnimationData object is passed to the second character after its standby
		// data is replaced with the right-side cover animation.
		saData.SetStanbyData(m_GameData.CA_Cover_Right);
		ccr_ch.Animation.SetAnimationData(saData);
		ccr_ch.Animation.SwitchAnimation();	 
		ccr_ch.transform.localPosition = new Vector3(1f, -1.01f, 4.2f) ; 
		ccr_ch.transform.localEulerAngles = Vector3.up * -165f;
		ccr_ch.Dress.AddDress(new CCDressItemData(DressSceneType.Default, DressCategoryType.Hair,2,2));
		ccr_ch.Dress.AddBasic(DressSceneType.Leisure_B);
        shoppingBag = CCLoad.LoadGameObject("map_shoppingbag_right", mPlayerParent, true);
        shoppingBag.transform.localPosition = new Vector3(1f, -1.01f, 4.2f);
        shoppingBag.transform.localEulerAngles = Vector3.up * -165f;
        m_KeepSignal.Dispatch(true);
        StartCoroutine(KeepSignal());
	}

    private IEnumerator KeepSignal()
    {
        yield return new WaitForSeconds(0.1f);
        m_KeepSignal.Dispatch(false);

        if (m_MainController.gameData.lastSceneId == GameSceneID.COVER && mSceneTransition != null)
        {
            mSceneTransition.SetActive(false);
        }

        m_StartBtnAnim.Play();
    }

	protected override void PlayEnd() {
        moreAppsSignal.Dispatch(false);
		base.PlayEnd();
	}

	protected override bool OnBackButtonPress() 
	{
		backButtonService.DefaultBackButtonAction ();
		return true;
	}

	protected override void OnButtonClick(CCButton button) 
	{
		GameButtonID btnID = button.ButtonID;
		switch(btnID) {
			case GameButtonID.Scene_Back:
                // Every button, Scene_Back included, is passed on to the base class after this
                // switch.
                CCBehavior.SetSceneState("From_Other", "cover_page");
				break;
			
		}
		
		base.OnButtonClick(button);
	}
}
