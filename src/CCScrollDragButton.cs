using System;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// A drag button that sits in a scrolling list. The first move of a drag decides what it does: a
/// move along defaultDragType drags the item out (when enableMove is on); any other drag is passed to
/// the list above it, so the list scrolls.
/// </summary>
public class CCScrollDragButton : CCDragButton
{
    /// <summary>
    /// The direction that drags the item itself.
    /// </summary>
    public DragMoveType defaultDragType = DragMoveType.Horizontal;

    /// <summary>
    /// Off, every drag scrolls the list.
    /// </summary>
    public bool enableMove = false;

    /// <summary>
    /// Press callback with the drag button, as the list owners use it.
    /// </summary>
    public new Action<CCDragButton, bool> onPress = (t, p) => { };

    private bool m_InScroll;

    /// <summary>
    /// Direction of the first move of the current drag.
    /// </summary>
    protected DragMoveType CurMoveType { get; private set; }

    protected override void OnButtonPress(bool press)
    {
        base.OnButtonPress(press);
        onPress(this, press);
    }

    protected override void OnCCDragStart(PointerEventData eventData)
    {
        CurMoveType = Mathf.Abs(eventData.delta.x) > Mathf.Abs(eventData.delta.y) ? DragMoveType.Horizontal : DragMoveType.Vertical;
        m_InScroll = !enableMove || CurMoveType != defaultDragType;
        if (m_InScroll)
        {
            // The item stays in place, but the drag is still under way for the move and end calls.
            InDrag = true;
            IBeginDragHandler tList = GetListHandler<IBeginDragHandler>();
            if (tList != null)
            {
                tList.OnBeginDrag(eventData);
            }
            return;
        }
        base.OnCCDragStart(eventData);
    }

    protected override void OnCCDragMove(PointerEventData eventData)
    {
        if (m_InScroll)
        {
            IDragHandler tList = GetListHandler<IDragHandler>();
            if (InDrag && tList != null)
            {
                tList.OnDrag(eventData);
            }
            return;
        }
        base.OnCCDragMove(eventData);
    }

    /// <summary>
    /// A scroll ends without a move back: the item never left its place in the list.
    /// </summary>
    protected override void OnCCDragEnd(PointerEventData eventData)
    {
        if (m_InScroll)
        {
            m_InScroll = false;
            if (!InDrag)
            {
                return;
            }
            InDrag = false;
            IEndDragHandler tList = GetListHandler<IEndDragHandler>();
            if (tList != null)
            {
                tList.OnEndDrag(eventData);
            }
            return;
        }
        base.OnCCDragEnd(eventData);
    }

    /// <summary>
    /// The nearest handler above this button, as the engine's event system would bubble the drag to
    /// the list's scroll view.
    /// </summary>
    private T GetListHandler<T>() where T : class
    {
        if (transform.parent == null)
        {
            return null;
        }
        return transform.parent.GetComponentInParent<T>();
    }
}
