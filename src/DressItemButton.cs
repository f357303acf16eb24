/*
 * One clothing item in the scrolling item list. It loads its icon from the item data, shows a
 * selection marker, and passes clicks and drags to its owner through callbacks the owner can
 * replace. Two lock states can block it: one added by SetLockState, and a personal state found
 * among its children. A locked click, or a mostly horizontal drag while the personal state is
 * locked, calls ShowRV instead of the usual handling. When the return animation after a drag ends,
 * the owner decides whether the item becomes selected.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TabTale;
using CustomExtensions;
using strange.extensions.context.api;
using System;

// a item stand for a nomal item in the bottom list
public class DressItemButton : CCScrollDragButton
{
    [SerializeField] GameObject m_Selected;
	/// <summary>
	/// When set, MoveBackFinish moves the selection marker back under this button at unit scale
	/// with raycasts off.
	/// </summary>
	public bool m_MoveSelectSprite;

	public bool InSelected = false;
	DressButtonState m_StateControl;
    CCDressItemData m_ItemData;

    [Inject] public CCCharacterManager m_CharacterMgr { get; set; }
    [Inject] public GameGoldModel m_gold { get; set; }
    [HideInInspector]
    public PersonalDressButtonState mPersonalBtnState;   //新增切换场景按钮服装按钮
    /// <summary>
    /// True when the drag started out more horizontal than vertical; set in OnBeginDrag and reused
    /// by the later drag events.
    /// </summary>
    bool isMoveOut;//移动方向
    
    /// <summary>
    /// Callbacks default to no-op lambdas, so they can be called without a null check.
    /// </summary>
    public Action<CCDragButton> onDressDragStart = t => { };
    public Action<DressItemButton> onDressItemClick = t => { };
    public Action<DressItemButton, DragMoveType> onDressDragMove = (t, d) => { };
    public Action<DressItemButton, DragMoveType> onDressDragEnd = (t, d) => { };
    public Action<DressItemButton, Action<bool>> onMoveBackFinish = (t, d) => { };

    public GameObject selected { get { return m_Selected; } }

	public int Index { get { return m_ItemData.itemIndex; } }
	public DressCategoryType Category { get { return m_ItemData.category; } }
    public CCDressItemData ItemData { get { return m_ItemData; } }
    /// <summary>
    /// The key of the item's lock, one per item of a boutique.
    /// </summary>
    public string LockKey { get { return m_ItemData.scene + "_" + m_ItemData.GetDressItemName(); } }

    // static func for create a button
    public static DressItemButton Create(Transform parent,CCDressItemData _data)
    {
        // Loads the "dress_item" prefab under parent and fills it; Index, Category and LockKey
        // read the data that InitInfo stores.
        DressItemButton item = CCLoad.Load<DressItemButton>("dress_item", parent);
        item.InitInfo(_data);
        return item;
    }

	public void InitInfo(CCDressItemData _data)
	{
		m_ItemData = _data;

		name = _data.GetDressItemName();
		string path = _data.GetDressIconPath();
		GameObject dress = CCLoad.LoadGameObject(path, transform, true);
		RectTransform rect = dress.GetComponent<RectTransform>();

		// Pushes the icon to z -2 and forces a 128x146 size, whatever the size of the source art.
		dress.transform.SetLocal_Z( -2 );

		rect.SetSize(new Vector2(128, 146));
	}
	public void SetLockState(bool foreverLock, bool pGoldLock, string key)
	{
		// Each call loads a new state object, and the field keeps only the latest one.
		m_StateControl = CCLoad.Load<DressButtonState>("dress_button_state", transform);
        m_StateControl.foreverLock = foreverLock;
        m_StateControl.isGoldLock = pGoldLock;
        // Puts the state overlay at z -3, one step past the icon's -2.
        m_StateControl.transform.SetLocal_Z( -3 );
        m_StateControl.InitRVInfo(GameProductID.AllItems, key);
        m_StateControl.action_OnReleased = OnReleased;
	}

	void OnReleased(ButtonStateControl state)
	{
	}

	protected override void OnButtonClick()
	{
        // Lock checks come before the base click, so a locked item neither runs the base click nor
        // notifies onDressItemClick.
        if (m_StateControl != null && m_StateControl.IsLocked)
        {
            m_StateControl.ShowRV();
            return;
        }
        if (mPersonalBtnState != null && mPersonalBtnState.IsLocked)
        {
            mPersonalBtnState.ShowRV();
            return;
        }
        base.OnButtonClick();
        onDressItemClick(this);
	}

    public void SetSelected()
    {
        m_Selected.SetActive(true);
        InSelected = true;
    }

    public void SetUnSelected()
    {
        m_Selected.SetActive(false);
        InSelected = false;
    }

    /// <summary>
    /// 切换选择
    /// </summary>
    public void Switch() 
    {
        if (InSelected) {
            SetUnSelected();
        } else {
            SetSelected();
        }
    }

	/// <summary>
	/// Index 0 cannot be selected.
	/// </summary>
	public bool EnableSelcted()
	{
		return Index != 0;
	}
	/// <summary>
	/// Looks for the personal state child on first use and initialises it with LockKey; returns
	/// false when there is none, and searches again on each read until one is found.
	/// </summary>
	bool getLockState
	{
        get
        {
            if (mPersonalBtnState == null)
            {
                mPersonalBtnState = transform.GetComponentInChildren<PersonalDressButtonState>();
                if (mPersonalBtnState != null)
                {
                    mPersonalBtnState.InitRVInfo(GameProductID.AllItems, LockKey);
                }
            }
            if (mPersonalBtnState != null)
            {
                return mPersonalBtnState.IsLocked;
            }
            return false;
        }
	}
    public override void OnBeginDrag(UnityEngine.EventSystems.PointerEventData eventData)
    {
        // Direction is fixed from the first drag delta: delta (5, 2) counts as horizontal, (2, 5)
        // as vertical.
        isMoveOut = Mathf.Abs(eventData.delta.x) > Mathf.Abs(eventData.delta.y);
        // A horizontal drag of a locked item calls ShowRV and then skips all drag handling,
        // including the sound.
        if (isMoveOut && getLockState)
        {
            mPersonalBtnState.ShowRV();
        }
        if (getLockState && isMoveOut) { return; }
        base.OnBeginDrag(eventData);
        onDressDragStart(this);
        CCSound.Play(m_SoundType);
    }
    protected override void OnCCDragMove(UnityEngine.EventSystems.PointerEventData eventData)
    {
        if (getLockState  && isMoveOut)
        { return;}

        // Moves outside a started drag are ignored. The callback fires before the status check, so
        // the owner hears every move, but the base move runs only while the scene is in Play.
        if (!InDrag) { return; }

        onDressDragMove(this, CurMoveType);
        if (GameMainController.SceneStaus != SceneStatus.Play)
        { return; }
        base.OnCCDragMove(eventData);
    }
    protected override void OnCCDragEnd(UnityEngine.EventSystems.PointerEventData eventData)
    {
        if (getLockState  && isMoveOut)
        { return; }

        // The owner hears the end with the last move type before the base class finishes the drag.
        onDressDragEnd(this, CurMoveType);
        base.OnCCDragEnd(eventData);
    }

    public override void MoveBackFinish()
    {
        base.MoveBackFinish();

        if (m_MoveSelectSprite) {
            m_Selected.transform.SetParent (transform);
            m_Selected.transform.localScale = Vector3.one;
            m_Selected.GetComponent<Image>().raycastTarget = false;
        }

        // The owner decides on selection and answers through OnDressSelected; only true has an
        // effect.
        onMoveBackFinish (this, OnDressSelected);
    }

    private void OnDressSelected(bool pSelected)
    {
        if (pSelected)
        {
            SetSelected();
            selected.GetComponent<Image>().enabled = true;
        }
    }
}
