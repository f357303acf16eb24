/*
 * Drives a sliding bar of colour buttons. At Start it collects every DressColorButton below it and
 * routes their clicks to select the colour, apply it and save the character's dress. The init
 * signal hands dress item data to every button. The show signal slides the bar between x=0 and
 * x=120. Clicks are ignored while the bar is hidden, and the collider is on during each slide and
 * stays on after hiding.
 */
using UnityEngine;
using System.Collections;
using strange.extensions.context.api;
using TabTale;
using UnityEngine.UI;
using DG.Tweening;
using CustomExtensions;
using P31.Json;
using P31;
using System.Collections.Generic;

// visual bar for all color button

public class DressColorControl : TabTale.GameView
{
    [Inject] public DressColorInitSignal m_ColorInitSignal { get; set; }
    [Inject] public DressColorBarShowSignal m_ShowSingal { get; set; }
	[Inject] public CCCharacterManager m_CharacterManager {get;set;}

	// position when fully Showing
	const float ShowPos = 0f;
	// position when fully Hidden
	const float HidePos = 120f;

	/// <summary>
	/// Slide in progress; it is stopped before a new slide starts so a stale one can't reset the
	/// collider afterwards.
	/// </summary>
	Coroutine m_MoveCoroutine;
	[SerializeField] GameObject m_Collider;

	// all buttons
	DressColorButton[] m_buttons;

	/// <summary>
	/// False until the first Move, which jumps straight to its target instead of animating.
	/// </summary>
	bool Inited = false;
	/// <summary>
	/// Starts true, so a first show request is ignored and the bar stays where the scene placed it.
	/// </summary>
	bool InShow = true;

    protected override void AddListeners()
    {
        base.AddListeners();
        m_ColorInitSignal.AddListener(ColorButtonInit);
        m_ShowSingal.AddListener(SetEnable);
    }

    protected override void RemoveListeners()
    {
        base.RemoveListeners();
        m_ColorInitSignal.RemoveListener(ColorButtonInit);
        m_ShowSingal.RemoveListener(SetEnable);
    }

	protected override void Start()
	{
		base.Start();

		InitColor();
    }

	void InitColor()
	{
		m_buttons = GetComponentsInChildren<DressColorButton>();

		foreach (DressColorButton btn in m_buttons)
		{
			btn.onColorClick = OnColorClick;
		}
	}

	void OnColorClick(DressColorButton button)
	{
		// A hidden or hiding bar ignores clicks.
		if (!InShow) return;

		button.SetSelected();
		button.AddDress();

        m_CharacterManager.SaveCharacterDress();
    }

    void SetEnable(bool enable)
    {
        if(enable)
            Show();
        else
            Hide();
    }

	void Show()
	{
		if (InShow)
			return ;
		
		InShow = true;

		if (m_MoveCoroutine != null)
			StopCoroutine( m_MoveCoroutine );

		m_MoveCoroutine = StartCoroutine( Move( ShowPos ) );
	}

	void Hide()
	{
        if(!InShow)
            return;
			
		InShow = false;

		if (m_MoveCoroutine != null)
			StopCoroutine( m_MoveCoroutine );

		m_MoveCoroutine = StartCoroutine( Move( HidePos, true ) );
	}

	IEnumerator Move( float end, bool colliderEnable = false )
	{
		if (!Inited)
		{
			Inited = true;
            transform.SetLocal_X( end );
			yield break;
		}

		m_Collider.SetActive( true );

		// Duration scales with distance at 380 units per second; a full 120-unit slide takes about
		// 0.32 s.
		float time = (Mathf.Abs(transform.localPosition.x - end)) / 380f;
		gameObject.MoveLocalX( end, time, LeanTweenType.linear );
		yield return new WaitForSeconds( time );

		m_Collider.SetActive( colliderEnable );
	}

    /// <summary>
    /// Needs m_buttons, which InitColor fills in Start.
    /// </summary>
    void ColorButtonInit(CCDressItemData itemdata)
    {
        foreach (DressColorButton btn in m_buttons)
        {
            btn.Init(itemdata);
        }
    }
}
