/*
 * A gift button that pops in when enabled and, once clicked, shakes, bursts and hides its parent.
 * The pop-in scales from 0.3 to 1.3, then back to 1, then pulses to 1.1 and back. A click stops
 * that sequence, shakes the button, plays every child particle system, sets isClicked and then
 * deactivates the parent. isPlayingAnim and isClicked keep the closing sequence from running
 * twice.
 */
using UnityEngine;
using System.Collections;
using TabTale;

public class MapGiftButton : CCButton {
    public bool isClicked {
        get;
        set;
    }

    private void OnEnable() {
        gameObject.transform.localScale = Vector3.one * 0.3f;
        // The coroutine is started by name so that StopCoroutine with the same string can end it
        // here and in GiftBoxCloseAnim.
        StartCoroutine("PlayScaleAnim");
    }

    private void OnDisable() {
        StopCoroutine("PlayScaleAnim");
        // This also clears any running scale tweens, including the endless pulse.
        CCAction.Stop(gameObject);
    }

    private IEnumerator PlayScaleAnim() {
        CCAction.ScaleTo(gameObject, Vector3.one * 1.3f, 0.5f, LeanTweenType.linear);
        yield return new WaitForSeconds(0.5f);
        CCAction.ScaleTo(gameObject, Vector3.one * 1f, 0.16f, LeanTweenType.linear);
        yield return new WaitForSeconds(0.16f);
        LeanTween.scale(gameObject, Vector3.one * 1.1f, 1f).setLoopPingPong();
    }

    protected override void OnButtonClick() {
        base.OnButtonClick();
        OnGiftClicked();
    }

    [HideInInspector]
    public Vector3 targetPostion;
    [HideInInspector]
    public GameObject scrollContent;
    [HideInInspector]
    public Vector3 scrollContentOriginPosition;

    private bool isPlayingAnim = false;

    public void OnGiftClicked() {
        if (isClicked) return;
        StartCoroutine(GiftBoxCloseAnim());
    }
    
    private IEnumerator GiftBoxCloseAnim() {
        if (isPlayingAnim) yield break;
        isPlayingAnim = true;
        GameMainController.SetCommonMaskAlpha(0);

        // The shake replaces the pop-in and the pulse.
        StopCoroutine("PlayScaleAnim");
        CCAction.Stop(gameObject);
        // The shake is a 0.15 s ping-pong to 0.75 scale that runs for 0.9 s.
        LeanTween.scale(gameObject, Vector3.one * 0.75f, 0.15f).setLoopPingPong();
        yield return new WaitForSeconds(0.9f);

        ParticleSystem[] tParticleSystems = transform.GetComponentsInChildren<ParticleSystem>();
        foreach (ParticleSystem item in tParticleSystems) {
            item.Play();
        }
        yield return new WaitForSeconds(0.1f);

        // isClicked is set 0.1 s after the particles start and one second before the parent is
        // hidden.
        isClicked = true;
        yield return new WaitForSeconds(1f);

        transform.parent.gameObject.SetActive(false);
    }
}
