using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// A button that can be dragged. It follows the pointer from the drag start, and when the drag ends
/// or is stopped it goes back to where the drag started; MoveBackFinish runs once it is there.
/// Touch stays off while it moves back.
/// </summary>
public class CCDragButton : CCButton, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    /// <summary>
    /// Seconds the animated move back takes.
    /// </summary>
    private const float BackTime = 0.3f;

    [Inject]
    public GameMainController m_MainCtrl { get; set; }

    /// <summary>
    /// True moves the button back with a tween; false puts it back at once.
    /// </summary>
    public bool BackAnimation = true;

    /// <summary>
    /// Local offset added to the pointer position, so the button can be held at a point other than
    /// its pivot.
    /// </summary>
    protected Vector3 dragOffset = Vector3.zero;

    /// <summary>
    /// World position at the drag start, where the button goes back to.
    /// </summary>
    protected Vector3 startPos;

    protected bool InDrag { get; set; }

    protected bool InMoveBack { get; set; }

    public virtual void OnBeginDrag(PointerEventData eventData)
    {
        // No new drag while touch is off or the previous one is still moving back.
        if (!IsTouchEnable() || InMoveBack)
        {
            return;
        }
        OnCCDragStart(eventData);
    }

    public virtual void OnDrag(PointerEventData eventData)
    {
        OnCCDragMove(eventData);
    }

    public virtual void OnEndDrag(PointerEventData eventData)
    {
        OnCCDragEnd(eventData);
    }

    /// <summary>
    /// The drag counts as started only here, so an override that returns without calling the base
    /// leaves the button in place for the whole drag.
    /// </summary>
    protected virtual void OnCCDragStart(PointerEventData eventData)
    {
        InDrag = true;
        startPos = transform.position;
    }

    protected virtual void OnCCDragMove(PointerEventData eventData)
    {
        if (!InDrag)
        {
            return;
        }
        // The button keeps its own depth; only x and y follow the pointer.
        Vector3 tPointer = CCTool.GetScreenToUIWorldPos(eventData.position);
        transform.position = new Vector3(tPointer.x, tPointer.y, transform.position.z);
        transform.localPosition += dragOffset;
    }

    protected virtual void OnCCDragEnd(PointerEventData eventData)
    {
        StopDrag();
    }

    /// <summary>
    /// Ends the current drag at once and sends the button back.
    /// </summary>
    public virtual void StopDrag()
    {
        if (!InDrag)
        {
            return;
        }
        InDrag = false;
        InMoveBack = true;

        if (BackAnimation)
        {
            StartCoroutine(MoveBack());
        }
        else
        {
            transform.position = startPos;
            InMoveBack = false;
            MoveBackFinish();
        }
    }

    private IEnumerator MoveBack()
    {
        m_MainCtrl.SetTouchEnable(false);
        LeanTween.move(gameObject, startPos, BackTime).setEase(LeanTweenType.easeOutQuad);
        yield return new WaitForSeconds(BackTime);

        m_MainCtrl.SetTouchEnable(true);
        InMoveBack = false;
        MoveBackFinish();
    }

    /// <summary>
    /// Runs when the button is back at its drag start position.
    /// </summary>
    public virtual void MoveBackFinish()
    {
    }
}
