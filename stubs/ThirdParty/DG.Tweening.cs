// Stand-in for DOTween (namespace DG.Tweening): only its Ease enum, so that `using DG.Tweening;` resolves; the game calls nothing of DOTween.
namespace DG.Tweening
{
    /// <summary>DOTween's easing curves (the game tweens with LeanTween instead).</summary>
    public enum Ease
    {
        Unset,
        Linear,
        InSine,
        OutSine,
        InOutSine,
        InQuad,
        OutQuad,
        InOutQuad,
        InCubic,
        OutCubic,
        InOutCubic,
        InBack,
        OutBack,
        InOutBack
    }
}
