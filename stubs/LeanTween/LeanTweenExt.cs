// Stand-in for LeanTween's LeanTweenExt extension methods (LeanTween library): GameObject shortcuts for LeanTween calls.
using UnityEngine;

/// <summary>gameObject.LeanMove(...) is LeanTween.move(gameObject, ...); LeanScale likewise.</summary>
public static class LeanTweenExt
{
    public static LTDescr LeanMove(this GameObject gameObject, Vector3 to, float time)
    {
        return LeanTween.move(gameObject, to, time);
    }

    public static LTDescr LeanScale(this GameObject gameObject, Vector3 to, float time)
    {
        return LeanTween.scale(gameObject, to, time);
    }
}
