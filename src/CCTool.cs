using System;
using strange.extensions.context.impl;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Small helpers shared by the scenes.
/// </summary>
public static class CCTool
{
    public static Color Color255To1(float r, float g, float b, float a)
    {
        return new Color(r / 255f, g / 255f, b / 255f, a / 255f);
    }

    /// <summary>
    /// A coin toss.
    /// </summary>
    public static bool RandomBool
    {
        get { return CCRandom.Bool; }
    }

    /// <summary>
    /// The object bound for T in the game's context, for code that is not injected.
    /// </summary>
    public static T GetInstance<T>()
    {
        CrossContext tContext = (CrossContext)Context.firstContext;
        return tContext.injectionBinder.GetInstance<T>();
    }

    /// <summary>
    /// Length in seconds of the named clip of the object's Animation; 0 when it has none.
    /// </summary>
    public static float GetAnimLength(GameObject pTarget, string pAnimName)
    {
        Animation tAnimation = pTarget.GetComponentInChildren<Animation>();
        if (tAnimation == null)
        {
            return 0f;
        }
        AnimationClip tClip = tAnimation.GetClip(pAnimName);
        return tClip == null ? 0f : tClip.length;
    }

    /// <summary>
    /// A screen position as a world position in front of the UI camera.
    /// </summary>
    public static Vector3 GetScreenToUIWorldPos(Vector2 pScreenPos)
    {
        return GameMainController.UICamera.ScreenToWorldPoint(pScreenPos);
    }

    /// <summary>
    /// The current local time down to the millisecond, for file names such as "20240131235959123".
    /// </summary>
    public static string GetTime()
    {
        return DateTime.Now.ToString("yyyyMMddHHmmssfff");
    }

    /// <summary>
    /// Plays every particle system on the object and its children.
    /// </summary>
    public static void PlayParticle(GameObject pTarget)
    {
        foreach (ParticleSystem tParticle in pTarget.GetComponentsInChildren<ParticleSystem>())
        {
            tParticle.Play();
        }
    }

    public static void StopParticle(GameObject pTarget)
    {
        foreach (ParticleSystem tParticle in pTarget.GetComponentsInChildren<ParticleSystem>())
        {
            tParticle.Stop();
        }
    }

    /// <summary>
    /// Sets the alpha (0 to 1) of the object's Image and keeps its colour.
    /// </summary>
    public static void SetImageOpacity(GameObject pTarget, float pAlpha)
    {
        SetImageOpacity(pTarget.GetComponent<Image>(), pAlpha);
    }

    public static void SetImageOpacity(Image pImage, float pAlpha)
    {
        Color tColor = pImage.color;
        tColor.a = pAlpha;
        pImage.color = tColor;
    }

    /// <summary>
    /// A sprite of the whole texture, pivot in the centre.
    /// </summary>
    public static Sprite TextureToSprite(Texture2D pTexture)
    {
        return Sprite.Create(pTexture, new Rect(0f, 0f, pTexture.width, pTexture.height), new Vector2(0.5f, 0.5f));
    }
}
