using UnityEngine;

/// <summary>
/// Short forms of the LeanTween moves the scenes use. A new tween does not cancel the running ones;
/// call Stop first when they would fight.
/// </summary>
public static class CCAction
{
    public static void Move(GameObject pTarget, Vector3 pTo, float pTime, LeanTweenType pEase)
    {
        LeanTween.move(pTarget, pTo, pTime).setEase(pEase);
    }

    public static void MoveLocal(GameObject pTarget, Vector3 pTo, float pTime, LeanTweenType pEase)
    {
        LeanTween.moveLocal(pTarget, pTo, pTime).setEase(pEase);
    }

    public static void MoveLocalX(GameObject pTarget, float pTo, float pTime, LeanTweenType pEase)
    {
        LeanTween.moveLocalX(pTarget, pTo, pTime).setEase(pEase);
    }

    public static void MoveLocalY(GameObject pTarget, float pTo, float pTime, LeanTweenType pEase)
    {
        LeanTween.moveLocalY(pTarget, pTo, pTime).setEase(pEase);
    }

    public static void MoveLocalZ(GameObject pTarget, float pTo, float pTime, LeanTweenType pEase)
    {
        LeanTween.moveLocalZ(pTarget, pTo, pTime).setEase(pEase);
    }

    /// <summary>
    /// Turns to the given Euler angles.
    /// </summary>
    public static void RotateTo(GameObject pTarget, Vector3 pTo, float pTime, LeanTweenType pEase)
    {
        LeanTween.rotate(pTarget, pTo, pTime).setEase(pEase);
    }

    public static void RotateToY(GameObject pTarget, float pTo, float pTime)
    {
        LeanTween.rotateY(pTarget, pTo, pTime);
    }

    public static void ScaleTo(GameObject pTarget, Vector3 pTo, float pTime, LeanTweenType pEase)
    {
        LeanTween.scale(pTarget, pTo, pTime).setEase(pEase);
    }

    /// <summary>
    /// Cancels every tween running on the object.
    /// </summary>
    public static void Stop(GameObject pTarget)
    {
        LeanTween.cancel(pTarget);
    }
}
