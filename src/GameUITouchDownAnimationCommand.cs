using strange.extensions.command.impl;
using UnityEngine;

/// <summary>
/// Shrinks the pressed UI element a little, as a press feedback.
/// </summary>
public class GameUITouchDownAnimationCommand : Command
{
    [Inject]
    public GameObject target { get; set; }

    public override void Execute()
    {
        LeanTween.cancel(target);
        LeanTween.scale(target, Vector3.one * 0.9f, 0.1f).setEase(LeanTweenType.easeOutQuad);
    }
}
