using strange.extensions.command.impl;
using UnityEngine;

/// <summary>
/// Brings a released UI element back to its full size.
/// </summary>
public class GameUITouchUpAnimationCommand : Command
{
    [Inject]
    public GameObject target { get; set; }

    public override void Execute()
    {
        LeanTween.cancel(target);
        LeanTween.scale(target, Vector3.one, 0.1f).setEase(LeanTweenType.easeOutQuad);
    }
}
