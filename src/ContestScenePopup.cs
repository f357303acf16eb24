/*
 * Popup that gets the player ready for the chosen contest scene, titled with the contest name of
 * ContestData.CurSceneTag. Popup_Sure closes it and sets m_ready, so that OnDelayClose dispatches
 * the ready signal. A button carrying a ContestPopTag closes it and enters that tag's scene with
 * ContestData.InReady set. Popup_Close clears InReady. While the popup is open, it pulses the
 * ready button's scale and fades m_ButtonLight in and out. If the first-run guide key is unset, it
 * also points a guide hand at the ready button.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class ContestScenePopup : CCPopupView {
    [SerializeField]
    Text m_Tittle;
    [SerializeField]
    GameObject m_ButtonLight;
    [SerializeField]
    CCButton m_ReadyButton;

    bool m_ready;

    protected override void Start(){
        base.Start();
		m_Tittle.text = ContestData.GetContestName(ContestData.CurSceneTag);
		StartCoroutine (PlayEffect());
        m_ReadyButton.onPress = OnButonPress;

		LeanTween.scale( m_ReadyButton.gameObject, Vector3.one * 1.05f,1).setLoopPingPong();

		CCFlurry.Count ("Contest_GetReady_PopUp_Open");

		// EnterScene sets InReady before leaving for a scene, and both buttons clear it, so a true
		// value here means the popup reopened after such a visit.
		if (ContestData.InReady) {
			CCFlurry.Count ("Contest_GetReady_Return");
		}
	}

    protected override void OnButtonClick ( CCButton button ) {
        base.OnButtonClick(button);
		if (button.ButtonID == GameButtonID.Popup_Sure) {
			// The guide hand exists only if OnShow created it; it is hidden and dropped so that it
			// cannot outlive the popup.
			if (guide != null) {
				guide.Hide ();
				guide = null;
			}
            ClosePopup ();
            // The ready signal is not sent here. OnDelayClose sends it on the close path, and only
            // when this flag is set, so Popup_Close and scene buttons never dispatch it.
            m_ready = true;

			CCFlurry.Count ("Contest_GetReady_Ready_Clicked");

			ContestData.InReady = false;
        }else if (button.ButtonID == GameButtonID.Popup_Close) {
			ContestData.InReady = false;
		}else{
            ContestPopTag _Tag = button.GetComponent<ContestPopTag>();
            if(_Tag != null){
                ClosePopup();
				EnterScene (_Tag.SceneID);

				CCFlurry.Count ("Contest_GetReady_Scene_Selected");
				CCBehavior.SetSceneState("From_Other",CCFlurry.SceneName(_Tag.SceneID));
            }
        }
    }

	void EnterScene(GameSceneID ID){
		// InReady has to be set before leaving, so that coming back can reopen this popup through
		// ContestSelectControl.CheckPopup.
		ContestData.InReady = true;
		GameMainController.EnterScene (ID);
	}
    public override void OnDelayClose () {
        base.OnDelayClose();
        if(m_ready){
			m_ReadySingal.Dispatch ();
        }
    }

    /// <summary>
    /// Ping-pongs the light's opacity: it rises from 0 to 1 over 0.6 s, then falls back over 0.6 s,
    /// flipping direction each time the clock reaches 0.6. The clamp makes the last frame of each
    /// half land exactly on 1 or 0. The loop runs for as long as the popup lives.
    /// </summary>
    IEnumerator PlayEffect(){
        CCTool.SetImageOpacity(m_ButtonLight,0);
        float m_time = 0.6f;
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
                CCTool.SetImageOpacity(m_ButtonLight,alpha);
            }else{
				CCTool.SetImageOpacity(m_ButtonLight,1 - alpha);
            }

            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// Pops in from zero scale with an overshoot ease and returns the tween length in seconds; Hide
    /// mirrors this with an ease-in back to zero.
    /// </summary>
    protected override float Show () {
        Vector3 pos = transform.position;
        transform.localScale = Vector3.zero;
        gameObject.SetActive(true);

        LeanTween.scale(gameObject, Vector3.one, 0.5f).setEase(LeanTweenType.easeOutBack);

        return 0.5f;
    }
    protected override float Hide () {
        LeanTween.scale(gameObject, Vector3.zero, 0.5f).setEase(LeanTweenType.easeInBack);

        return 0.5f;
    }

    /// <summary>
    /// While the button is held, every tween on it is cancelled and it is fixed at 1.1 scale; on
    /// release, the 1.05 ping-pong pulse from Start is started again.
    /// </summary>
    void OnButonPress(CCButton button,bool press){
        if(press){
            LeanTween.cancel(button.gameObject);
            button.transform.localScale = Vector3.one * 1.1f;
        }else{
            LeanTween.scale( m_ReadyButton.gameObject, Vector3.one * 1.05f,1).setLoopPingPong();
        }
    }
	[Inject] public ContestSceneReadySingal m_ReadySingal { get; set; }

	CCGuideManager guide; 
	protected override void OnShow ()
	{
		base.OnShow ();
		// Only on the first run, before the _2_step_finish guide key is set, does a guide hand
		// point at the ready button.
		if (m_MainCtrl.getGuideKey ("_2_step_finish") == false) {
			guide = CCGuideManager.Create (m_ReadyButton.transform);
			guide.ShowTouch (m_ReadyButton.transform.position);
		}
	}
}
