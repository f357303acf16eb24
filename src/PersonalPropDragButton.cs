/*
 * A prop entry in a scrolling list that can be dragged onto the character. AddListeners hides the
 * selection visuals and loads a PersonalPropButtonState child, whose lock type depends on the
 * entry's position among its siblings. If a drag starts mostly horizontal on a locked item, it
 * calls ShowRV and the whole drag is ignored. Otherwise the base drag runs and onPropDragStart,
 * onPropDragMove and onPropDragEnd fire, with the end passing the prop and its index.
 * SetImageEnable and MoveBackFinish carry the selection highlight through a drag-back.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TabTale;
using System;

public class PersonalPropDragButton : CCScrollDragButton {
    public System.Action onPropDragStart = () => { };
    public System.Action<PersonalPropDragButton> onPropDragMove = (t) => { };
    public System.Action<PersonalProp, PersonalPropIndex> onPropDragEnd = (t, i) => { };

    [SerializeField] private PersonalProp m_Prop;
    [SerializeField] private PersonalPropIndex m_PropIndex;

    [SerializeField] private GameObject m_Select;
    [SerializeField] private GameObject m_UnSelect;

    [HideInInspector]
    public PersonalPropButtonState mBtnState;

    private bool isMoveOut = false;

    private bool mSelectStatus;
    private bool selectStatus {
        set { m_Select.GetComponentInChildren<UnityEngine.UI.Image>().enabled = value; }
    }

    public PersonalProp prop {
        get { return m_Prop; }
    }

    public PersonalPropIndex propIndex {
        get { return m_PropIndex; }
    }

    protected override void AddListeners() {
        base.AddListeners();
        m_UnSelect.SetActive(false);
        selectStatus = false;

        InitState();
    }

    private void InitState() {
        mBtnState = CCLoad.LoadResource<PersonalPropButtonState>("personal_prop_state", transform);
        int tSiblingIndex = transform.GetSiblingIndex();
        // The lock type repeats every three siblings. Indexes 2, 5, 8 are locked forever, indexes
        // 0, 3, 6 are gold-locked, and indexes 1, 4, 7 get neither flag.
        if (tSiblingIndex % 3 == 2) {
            mBtnState.foreverLock = true;
        } else if (tSiblingIndex % 3 == 0) {
            mBtnState.isGoldLock = true;
        }
        
        mBtnState.InitRVInfo(GameProductID.PersonalShopper, string.Format("personal_prop{0}{1}", m_Prop.Get(0), m_PropIndex.Get(0)));
    }

    protected override void OnButtonClick() {
        base.OnButtonClick();
        if (mBtnState.IsLocked) {
            mBtnState.ShowRV();
        }
    }

    protected override void OnCCDragStart(PointerEventData eventData) {
        // The direction is decided once from the first delta. For example, (5, 2) counts as
        // horizontal and (1, 4) does not. A vertical drag on a locked item still goes through the
        // base drag and the callbacks.
        isMoveOut = Mathf.Abs(eventData.delta.x) > Mathf.Abs(eventData.delta.y);
        if (isMoveOut && mBtnState.IsLocked) {
            mBtnState.ShowRV();
        }
        if (mBtnState.IsLocked && isMoveOut) {
            return;
        }
        CCSound.Play(m_SoundType);
        base.OnCCDragStart(eventData);
        onPropDragStart();
    }

    protected override void OnCCDragMove( PointerEventData eventData ) {
        // The same flag is read through move and end, so a drag suppressed at the start stays
        // suppressed.
        if (mBtnState.IsLocked && isMoveOut) {
            return;
        }
        base.OnCCDragMove( eventData );
        onPropDragMove( this );
    }

    protected override void OnCCDragEnd( PointerEventData eventData ) {
        if (mBtnState.IsLocked && isMoveOut) {
            return;
        }
        base.OnCCDragEnd( eventData );
        onPropDragEnd( m_Prop, m_PropIndex );
    }

    public void SetImageEnable(bool pEnable) {
        UnityEngine.UI.Image[] tImgs = transform.GetComponentsInChildren<UnityEngine.UI.Image>();
        foreach (UnityEngine.UI.Image tImg in tImgs) {
            tImg.enabled = pEnable;
        }

        // Hiding the images records that the item should look selected once it moves back. Showing
        // them clears the highlight immediately.
        mSelectStatus = !pEnable;
        if (pEnable) {
            selectStatus = false;
        }
    }

    public override void MoveBackFinish() {
        base.MoveBackFinish();
        // The highlight recorded in SetImageEnable is applied only after the move-back completes.
        selectStatus = mSelectStatus;
    }
}
