using UnityEngine;

/// <summary>
/// The button that leads on to the next step or scene: Show pops it in, Hide takes it away.
/// </summary>
public class SceneNextButton : CCButton
{
    private const float ShowTime = 0.3f;

    public void Show()
    {
        LeanTween.cancel(gameObject);
        gameObject.SetActive(true);
        transform.localScale = Vector3.zero;
        LeanTween.scale(gameObject, Vector3.one, ShowTime).setEase(LeanTweenType.easeOutBack);
    }

    public void Hide()
    {
        LeanTween.cancel(gameObject);
        gameObject.SetActive(false);
    }
}
