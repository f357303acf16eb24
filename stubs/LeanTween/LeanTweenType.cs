// Stand-in for LeanTween's LeanTweenType enum (LeanTween library): the eases the game picks plus the loop kinds LTDescr keeps.
/// <summary>Ease curves for setEase, and the loop kinds once/clamp/pingPong.</summary>
public enum LeanTweenType
{
    notUsed,
    linear,
    easeOutQuad,
    easeInCubic,
    easeInOutSine,
    easeInBack,
    easeOutBack,
    once,
    clamp,
    pingPong
}
