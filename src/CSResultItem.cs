/*
 * Shows a cover photo result that tells a listener when it is clicked: it sets the sprite on its
 * own Image, toggles a selection marker, and passes itself to onPhotoClick after the base click
 * handling.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class CSResultItem : CCButton {

	[SerializeField]
	private CoverPhotoID m_PhotoID;

    [SerializeField]
    private GameObject m_Selected;

    /// <summary>
    /// Starts as an empty handler so OnButtonClick can call it without a null check.
    /// </summary>
    public Action<CSResultItem> onPhotoClick = (t) => {
    };

    public CoverPhotoID PhotoID
    {
        get
        {
            return m_PhotoID;
        }
    }

    public void SetSprite(Sprite _sprite)
    {
        Image image = GetComponent<Image>();
        image.sprite = _sprite;
    }

    protected override void OnButtonClick()
    {
        base.OnButtonClick();

        onPhotoClick(this);
    }

    public void SetSelected(bool enable)
    {
        m_Selected.SetActive(enable);
    }
}
