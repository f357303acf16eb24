using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Loads prefabs and sprites from Resources by path and makes live copies of the prefabs, and takes
/// screenshots.
/// </summary>
public static class CCLoad
{
    /// <summary>
    /// A copy of the prefab under the parent, keeping the prefab's local position, rotation and
    /// scale; returns the copy's T.
    /// </summary>
    public static T Load<T>(string pPath, Transform pParent) where T : Component
    {
        return LoadResource<T>(pPath, pParent, true);
    }

    /// <summary>
    /// A copy of the prefab under the parent; returns the copy's T. With pKeepLocal the copy keeps
    /// the prefab's local transform under the parent, otherwise it keeps its world transform.
    /// </summary>
    public static T LoadResource<T>(string pPath, Transform pParent, bool pKeepLocal = false) where T : Component
    {
        T tPrefab = Resources.Load<T>(pPath);
        return Object.Instantiate(tPrefab, pParent, !pKeepLocal);
    }

    public static GameObject LoadGameObject(string pPath, Transform pParent, bool pKeepLocal = false)
    {
        GameObject tPrefab = Resources.Load<GameObject>(pPath);
        return Object.Instantiate(tPrefab, pParent, !pKeepLocal);
    }

    /// <summary>
    /// A copy of the prefab at a world position, with no parent.
    /// </summary>
    public static GameObject LoadGameObject(string pPath, Vector3 pPosition)
    {
        GameObject tPrefab = Resources.Load<GameObject>(pPath);
        return Object.Instantiate(tPrefab, pPosition, tPrefab.transform.rotation);
    }

    public static Sprite LoadSprite(string pPath)
    {
        return Resources.Load<Sprite>(pPath);
    }

    /// <summary>
    /// Puts the sprite at the path on the image; pNativeSize then sizes the image to the sprite.
    /// </summary>
    public static void SetSprite(Image pImage, string pPath, bool pNativeSize)
    {
        pImage.sprite = LoadSprite(pPath);
        if (pNativeSize)
        {
            pImage.SetNativeSize();
        }
    }

    /// <summary>
    /// The screen scaled by pScale, e.g. 0.8 of a 1024x768 screen gives 819x614.
    /// </summary>
    public static Texture2D GetScreenShot(float pScale)
    {
        return CaptureScreen((int)(Screen.width * pScale), (int)(Screen.height * pScale));
    }

    /// <summary>
    /// The screen scaled to the given width; the height follows the screen's aspect.
    /// </summary>
    public static Texture2D GetScreenShotWithWidth(float pWidth)
    {
        return CaptureScreen((int)pWidth, (int)(pWidth * Screen.height / Screen.width));
    }

    /// <summary>
    /// Reads the whole screen and samples it down to the asked size (nearest pixel).
    /// </summary>
    private static Texture2D CaptureScreen(int pWidth, int pHeight)
    {
        int tScreenWidth = Screen.width;
        int tScreenHeight = Screen.height;
        Texture2D tScreen = new Texture2D(tScreenWidth, tScreenHeight, TextureFormat.RGB24, false);
        tScreen.ReadPixels(new Rect(0f, 0f, tScreenWidth, tScreenHeight), 0, 0);
        Color[] tSource = tScreen.GetPixels();
        Object.Destroy(tScreen);

        Color[] tPixels = new Color[pWidth * pHeight];
        for (int y = 0; y < pHeight; y++)
        {
            for (int x = 0; x < pWidth; x++)
            {
                tPixels[y * pWidth + x] = tSource[(y * tScreenHeight / pHeight) * tScreenWidth + x * tScreenWidth / pWidth];
            }
        }
        Texture2D tShot = new Texture2D(pWidth, pHeight, TextureFormat.RGB24, false);
        tShot.SetPixels(tPixels);
        tShot.Apply();
        return tShot;
    }
}
