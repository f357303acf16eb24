using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A tab of the hair salon's toggle group; it shows the on or off sprite on its Image.
/// </summary>
public class HairSalonToggleBtn : MonoBehaviour
{
    public Sprite onSprite;
    public Sprite offSprite;

    private bool m_IsOn;

    public bool isOn
    {
        get { return m_IsOn; }
        set
        {
            m_IsOn = value;
            Image tImage = GetComponent<Image>();
            if (tImage != null)
            {
                tImage.sprite = value ? onSprite : offSprite;
            }
        }
    }
}
