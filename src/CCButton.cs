using System;
using TabTale;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Base button of the game. Input arrives through the pointer handlers; nothing reacts while the
/// button is disabled or the main controller has touch turned off. A press shrinks the button until
/// it is released, and a click plays the button's sound and reports the button on onClick.
/// </summary>
public class CCButton : GameView, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler
{
    /// <summary>
    /// Scale of a pressed button, relative to its scale at the press.
    /// </summary>
    private const float PressScale = 0.9f;

    [SerializeField]
    private GameButtonID m_ButtonID;

    [SerializeField]
    protected GameAudioType m_SoundType = GameAudioType.Button_Normal;

    public bool m_Enable = true;

    public bool PressAnimation = true;

    /// <summary>
    /// Start as empty handlers, so they can be invoked, or added to with +=, without a null check.
    /// </summary>
    public Action<CCButton> onClick = t => { };
    public Action<CCButton, bool> onPress = (t, p) => { };

    private bool m_InPress;
    private Vector3 m_PressOriginScale;

    public GameButtonID ButtonID
    {
        get { return m_ButtonID; }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (!IsTouchEnable())
        {
            return;
        }
        OnButtonClick();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (!IsTouchEnable())
        {
            return;
        }
        m_InPress = true;
        OnButtonPress(true);
    }

    /// <summary>
    /// Only a press that this button accepted is released, so the scale always goes back to the one
    /// it had when pressed.
    /// </summary>
    public void OnPointerUp(PointerEventData eventData)
    {
        if (!m_InPress)
        {
            return;
        }
        m_InPress = false;
        OnButtonPress(false);
    }

    protected virtual void OnButtonClick()
    {
        CCSound.Play(m_SoundType);
        onClick(this);
    }

    protected virtual void OnButtonPress(bool press)
    {
        if (PressAnimation)
        {
            if (press)
            {
                m_PressOriginScale = transform.localScale;
                transform.localScale = m_PressOriginScale * PressScale;
            }
            else
            {
                transform.localScale = m_PressOriginScale;
            }
        }
        onPress(this, press);
    }

    protected bool IsTouchEnable()
    {
        return m_Enable && GameMainController.Instance.GetTouchEnable();
    }
}
