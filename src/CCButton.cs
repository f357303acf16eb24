using System;
using TabTale;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Base button of the game. Input arrives through the pointer handlers; nothing reacts while the
/// button is disabled or the main controller has touch turned off. A press shrinks the button until
/// it is released (the touch animation signals), and a click plays the button's sound and reports the button on onClick.
/// </summary>
public class CCButton : GameView, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler
{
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

    [Inject]
    public GameUITouchDownAnimationSignal m_TouchDownSignal { get; set; }
    [Inject]
    public GameUITouchUpAnimationSignal m_TouchUpSignal { get; set; }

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
    /// Only a press that this button accepted is released.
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
                m_TouchDownSignal.Dispatch(gameObject);
            }
            else
            {
                m_TouchUpSignal.Dispatch(gameObject);
            }
        }
        onPress(this, press);
    }

    protected bool IsTouchEnable()
    {
        return m_Enable && GameMainController.Instance.GetTouchEnable();
    }
}
