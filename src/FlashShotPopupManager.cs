/*
 * Shows a popup with a fresh screen capture and lets the player save or close it; Init gives every
 * child CCButton the same click handler. ShotAndShow grabs the screen, writes it as a PNG under
 * the temporary cache path, keeps that path in mTempScreenShot, sizes the picture and background,
 * and tweens the background in. The save button passes the path to the injected signal before
 * Hide, which clears the picture and unloads unused assets.
 */
using strange.extensions.injector;
using UnityEngine.UI;
using UnityEngine;
using System.IO;
using TabTale;

public class FlashShotPopupManager : TabTale.GameView
{
    [Inject]
    public SaveImageSignal         m_SavePhotoSingal      { get; set; }

    [SerializeField] private RectTransform m_Background;
    [SerializeField] private Vector2       m_BrackgroundMargin;
    [SerializeField] private Image         m_Picture;

    private Texture2D mShotTexture;
    private string    mTempScreenShot;

    #region Function

    protected override void AddListeners()
    {
        base.AddListeners();
        Init();
    }

    private void Init()
    {
        var buttons = transform.GetComponentsInChildren<CCButton>();
        foreach (CCButton b in buttons)
        {
            b.onClick = OnBtnClick;
        }
    }

    private void OnBtnClick(CCButton pBtn)
    {
        switch (pBtn.ButtonID)
        {
        case GameButtonID.Photo_PopupClose:
            Hide ();
            break;
        case GameButtonID.Photo_SavePhoto:
            if (!string.IsNullOrEmpty (mTempScreenShot)) 
            {
                m_SavePhotoSingal.Dispatch (mTempScreenShot);
            }
            Hide ();
            break;
        }
    }

    public void ShotAndShow()
    {
        // Zero scale keeps the popup invisible while it is activated and laid out; it goes back to
        // one just before the tween starts.
        transform.localScale = Vector3.zero;
        gameObject.SetActive (true);
        
        mShotTexture = CCLoad.GetScreenShot (0.8f);
        Sprite sp = CCTool.TextureToSprite (mShotTexture);
        byte[] bytes = mShotTexture.EncodeToPNG ();

        mTempScreenShot = string.Format ("{0}/Personal_{1}.png", Application.temporaryCachePath, CCTool.GetTime ());
        File.WriteAllBytes (mTempScreenShot, bytes);

        m_Picture.sprite = sp;
        m_Picture.SetNativeSize ();

        RectTransform rtImage = m_Picture.GetComponent<RectTransform> ();
        // Width follows the screen aspect at a fixed height of 384: a 1920x1080 screen gives about
        // 682.7 x 384.
        rtImage.SetSize (new Vector2 (384f *  Screen.width / Screen.height , 384f));

        Vector2 size = rtImage.sizeDelta;
        // The background is 50 wider and 200 taller than the picture, so the example above gives
        // about 732.7 x 584.
        m_Background.sizeDelta = (Vector2)new Vector3 (size.x + 50, size.y + 200);

        m_Background.localScale = Vector3.one * 0.5f;
        transform.localScale = Vector3.one;
        LeanTween.scale (m_Background.gameObject, Vector3.one, 0.3f);

        sp = null;
        bytes = null;
    }

    public void Hide()
    {   
        m_Picture.sprite = null;
        mShotTexture = null;
        Resources.UnloadUnusedAssets ();
        gameObject.SetActive (false);
    }

    #endregion

}
