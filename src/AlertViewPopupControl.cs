/*
 * A modal alert popup built on CCPopupView, with a title, a message and one or two buttons.
 * SetContentInfo fills in the text and lays out the buttons, and OnRegister wires up their click
 * and press handlers. Callers can poll Processing, which stays true until a button is clicked or
 * the delayed close runs. They can then read ClickButtonOne or ClickButtonTwo to learn which
 * button ended the popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class AlertViewPopupControl : CCPopupView
{
	[SerializeField]
	private Text titleText;

	[SerializeField]
	private Text contextText;

	[SerializeField]
	private Text buttonOneText;

	[SerializeField]
	private Text buttonTwoText;

	/// <summary>
	/// Horizontal distance of each button from the centre when both buttons are shown.
	/// </summary>
	[SerializeField]
	private float ButtonOffect_X;

	private GameObject buttonOne;

	private GameObject buttonTwo;

	[SerializeField]
	private GameObject mainPanel;

	private bool processing;

	private bool clickButtonOne;

	private bool clickButtonTwo;

	public bool Processing
	{
		get
		{
			return this.processing;
		}
	}

	public bool ClickButtonOne
	{
		get
		{
			return this.clickButtonOne;
		}
	}

	public bool ClickButtonTwo
	{
		get
		{
			return this.clickButtonTwo;
		}
	}

	public AlertViewPopupControl()
	{
		this.processing = true;
	}

	protected override void OnRegister()
	{
		base.OnRegister();
		this.processing = true;
		// Each button is taken as the parent of its label, so each Text must be a direct child of
		// its button object.
		this.buttonOne = this.buttonOneText.transform.parent.gameObject;
		this.buttonTwo = this.buttonTwoText.transform.parent.gameObject;
		// A click clears processing, records which button was pressed and closes the popup. The
		// click flags are never reset in this class.
		EventTriggerListener.Get(this.buttonOne).onClick = delegate(GameObject pButton)
		{
			this.processing = false;
			this.clickButtonOne = true;
			this.ClosePopup();
		};
		EventTriggerListener.Get(this.buttonTwo).onClick = delegate(GameObject pButton)
		{
			this.processing = false;
			this.clickButtonTwo = true;
			this.ClosePopup();
		};
		// Pressing a button scales it to 1.2 times its size, and releasing it scales it back to 1.
		EventTriggerListener.Get(this.buttonOne).onDown = delegate(GameObject pButton)
		{
			pButton.transform.localScale = Vector3.one * 1.2f;
		};
		EventTriggerListener.Get(this.buttonTwo).onDown = delegate(GameObject pButton)
		{
			pButton.transform.localScale = Vector3.one * 1.2f;
		};
		EventTriggerListener.Get(this.buttonOne).onUp = delegate(GameObject pButton)
		{
			pButton.transform.localScale = Vector3.one;
		};
		EventTriggerListener.Get(this.buttonTwo).onUp = delegate(GameObject pButton)
		{
			pButton.transform.localScale = Vector3.one;
		};
	}

	public override void OnDelayClose()
	{
		base.OnDelayClose();
		this.processing = false;
	}

	public virtual void SetContentInfo(string pTitle, string pMessage, string pButtonOne, string pButtonTwo)
	{
		this.titleText.text = pTitle;
		this.contextText.text = pMessage;
		this.buttonOneText.text = pButtonOne;
		Transform buttonOneTransform = this.buttonOneText.transform.parent;
		Transform buttonTwoTransform = this.buttonTwoText.transform.parent;
		// With a null or empty second label, button two is hidden and button one is centred at x
		// 0. Otherwise the buttons sit at minus and plus the offset. For example, an offset of 150
		// places them at -150 and 150, and button two takes button one's y and z.
		if (string.IsNullOrEmpty(pButtonTwo))
		{
			buttonTwoTransform.gameObject.SetActive(false);
			Vector3 localPosition = buttonOneTransform.localPosition;
			localPosition.x = 0f;
			buttonOneTransform.localPosition = localPosition;
		}
		else
		{
			this.buttonTwoText.text = pButtonTwo;
			Vector3 localPosition = buttonOneTransform.localPosition;
			localPosition.x = -this.ButtonOffect_X;
			buttonOneTransform.localPosition = localPosition;
			localPosition.x = this.ButtonOffect_X;
			buttonTwoTransform.localPosition = localPosition;
		}
	}

	public override bool OnBackButtonPress()
	{
		return false;
	}

	protected override float Show()
	{
		// The panel starts at zero scale so the tween can grow it to full size. The returned 0.5
		// matches the tween length.
		base.transform.localScale = Vector3.one;
		this.mainPanel.transform.localScale = Vector3.zero;
		this.mainPanel.SetActive(true);
		LeanTween.scale(this.mainPanel, Vector3.one, 0.5f).setEase(LeanTweenType.easeInOutSine);
		return 0.5f;
	}

	protected override float Hide()
	{
		// Shrinks the panel to zero over the same 0.5 seconds that the method returns.
		LeanTween.scale(this.mainPanel, Vector3.zero, 0.5f).setEase(LeanTweenType.easeInOutSine);
		return 0.5f;
	}
}
