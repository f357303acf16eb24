/*
 * Runs a pull bar. m_PullButton slides down into place in Show and back up in Hide. The user drags
 * it vertically, and on release it glides back to where the drag began. On release, an unlocked
 * bar fires onPullEnd and refreshes its PersonalPullButtonState. A locked bar calls ShowRV
 * instead, as does a tap on a locked bar at rest. Start must run before Show, Hide or any drag,
 * because they rely on the mRT and mOriginPos it caches.
 */
using UnityEngine;
using System.Collections;
using TabTale;
using UnityEngine.EventSystems;
using System;

public class DrawBarManager : GameView, IPointerClickHandler, IBeginDragHandler, IDragHandler, IEndDragHandler {
	[SerializeField] private Transform              m_GuideStartTrans;
    [SerializeField] private Transform              m_GuideEndTrans;

    [SerializeField] private GameObject             m_PullButton;
    private Vector3                                 mOriginPos;
    private Vector3                                 mHidePos;
    private Vector2                                 mOriginSize;
    private RectTransform                           mRT;
    private UnityEngine.UI.Image                    mImg;

    public System.Action onPullEnd = () => { };
    public System.Action<bool> onPullStart = (b) => { };
	private bool                                    m_isPulling;
	/// <summary>
	/// m_OriginPos is a world position caught when shown and at drag start; mOriginPos is the local rest position.
	/// </summary>
	private Vector3									m_OriginPos;

    public bool m_Enable {
        get;
        set;
    }

    private PersonalPullButtonState mBtnState;

    public bool SetRaycastEnable {
        set { mImg.raycastTarget = value; }
    }

    protected override void Start() {
        base.Start();
        PlayInit();
    }

    private void PlayInit() {
        mRT = m_PullButton.GetComponent<RectTransform>();
        mOriginPos = mRT.localPosition;
        mOriginSize = mRT.GetSize();
        // The hidden spot is the rest position raised by the button's height, with x kept. For
        // example, a rest y of -50 and a height of 120 give 70.
        mHidePos = new Vector2(mOriginPos.x, mOriginPos.y + mOriginSize.y);
        mRT.SetLocalPosition((Vector2)mHidePos);
        mImg = gameObject.GetComponent<UnityEngine.UI.Image>();

        mBtnState = GetComponentInChildren<PersonalPullButtonState>();
        mBtnState.InitRVInfo(GameProductID.PersonalShopper, "personal_pull_button");
    }

    public IEnumerator Show() {
        // m_Enable makes Show and Hide idempotent: a repeat call while already in that state
        // returns at once without tweening.
        if (m_Enable) {
            yield break;
        }
        m_Enable = true;
        CCAction.MoveLocalY(m_PullButton, mOriginPos.y, 0.3f, LeanTweenType.easeOutBack);
        // The 0.5 s wait outlasts the 0.3 s slide, so the position captured next is the settled
        // rest position.
        yield return new WaitForSeconds(0.5f);
        // Shown in place, a tap on a locked bar opens the video before any drag.
        m_OriginPos = mRT.transform.position;
    }
    
    public IEnumerator Hide() {
        if (!m_Enable) {
            yield break;
        }
        m_Enable = false;
        CCAction.MoveLocalY(m_PullButton, mHidePos.y, 0.5f, LeanTweenType.easeInBack);
        yield return new WaitForSeconds(0.5f);
    }

	public void OnPointerClick(PointerEventData eventData) {
		// Unity's Vector3 == compares within a tiny tolerance. A bar that has been dragged away,
		// or is still gliding back, does not open the prompt.
		if(mBtnState.IsLocked && mRT.transform.position == m_OriginPos) {
			mBtnState.ShowRV();
		}
	}

	public void OnBeginDrag(PointerEventData eventData) {
        GameMainController.Guide.Hide();
		m_isPulling = true;

		// PullEndAnim returns the bar to the position captured here when the drag ends.
		m_OriginPos = mRT.transform.position;
		if(mBtnState.IsLocked) {
			onPullStart(true);
		} else {
			onPullStart(false);
		}
	}

	public void OnDrag(PointerEventData eventData) {
        // Only y follows the pointer. The screen point is converted to UI world space first, and x
        // stays fixed.
        CCPosition.Set_Y(mRT.transform, CCTool.GetScreenToUIWorldPos(eventData.position).y);
	}

	public void OnEndDrag(PointerEventData eventData) {
		// This guard ignores an end event that had no matching begin.
		if(!m_isPulling)
			return;
		
		m_isPulling = false;
		PullEnd();
	}

	private void PullEnd() {
        StartCoroutine(PullEndAnim());

        if (!mBtnState.IsLocked) {
            onPullEnd();
            mBtnState.isTempRelase = false;
            mBtnState.UpdateState();
		} else {
            mImg.raycastTarget = true;
            mBtnState.ShowRV();
		}
    }

    private IEnumerator PullEndAnim() {
        mImg = gameObject.GetComponent<UnityEngine.UI.Image>();
        mImg.raycastTarget = false;
        CCAction.Move(m_PullButton, m_OriginPos, 0.3f, LeanTweenType.linear);
        yield return new WaitForSeconds(0.3f);

    }
    /// <summary>
    /// When on, the guide finger animates from m_GuideStartTrans to m_GuideEndTrans, and loops if
    /// pLoop is true.
    /// </summary>
    public void GuideEnable(bool pStatus, bool pLoop = false) {
        if(pStatus) {
			GameMainController.Guide.ShowFinger(m_GuideStartTrans.position, m_GuideEndTrans.position, pLoop);
        } else {
            GameMainController.Guide.Hide();
        }
    }
}
