/*
 * Toggle button that flips isOn on each click and shows onSprite or offSprite on the Image of its
 * own GameObject. Each frame, Update compares isOn with the cached saveOn, so clicks, SetOn and
 * direct writes to the field all reach the sprite within one frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class CCToggleButton : CCButton
{
    public bool isOn;
    public Sprite onSprite;
    public Sprite offSprite;
    
    private Image targetImage;
    private bool saveOn;

    protected override void Awake()
    {
        targetImage = GetComponent<Image>();

        saveOn = isOn;

        UpdateSprite();
        
        if (!Application.isPlaying)
            return;


        base.Awake();
    }
    
    protected override void Start()
    {
        if (!Application.isPlaying)
            return;

        base.Start();
    }


	public void Update() 
    {
        if (saveOn != isOn)
        {
            saveOn = isOn;
            UpdateSprite();
        }
	}

    protected override void OnButtonClick()
    {
        // Without an Image nothing can show the state, so clicks leave isOn unchanged.
        if (targetImage == null)
            return;

        isOn = !isOn;
    }

    private void UpdateSprite()
    {
        if (onSprite == null || offSprite == null || targetImage == null)
            return;

        targetImage.sprite = saveOn ? onSprite : offSprite;
        targetImage.SetNativeSize();
    }

    public void SetOn(bool enable)
    {
        isOn = enable;
    }
}
