using System.Collections;
using UnityEngine;

/// <summary>
/// Plays a character's clips on its Animation, with the sound each clip names. When a clip that
/// plays once has ended, the scene's animation data picks the next one, unless auto switching is
/// off; looping and held clips play until another clip is asked for.
/// </summary>
public class CCCharacterAnimation : MonoBehaviour
{
    private Animation m_Animation;
    private bool m_AutoSwitch = true;

    /// <summary>
    /// The clip last asked for; callers may clear it so that the same clip is asked for again.
    /// </summary>
    public CCAnimationData CurrAnimData { get; set; }

    public ISceneAnimationData SceneAnimData { get; private set; }

    private void Awake()
    {
        m_Animation = GetComponent<Animation>();
    }

    private void Update()
    {
        if (m_AutoSwitch && !m_Animation.isPlaying)
        {
            SwitchAnimation();
        }
    }

    public void SetAnimationData(ISceneAnimationData pData)
    {
        SceneAnimData = pData;
    }

    public void SetAutoSwithEnable(bool pEnable)
    {
        m_AutoSwitch = pEnable;
    }

    /// <summary>
    /// Plays the clip the scene's animation data gives next.
    /// </summary>
    public void SwitchAnimation()
    {
        if (SceneAnimData != null)
        {
            PlayAnimation(SceneAnimData.GetNextAnimData());
        }
    }

    public void PlayAnimation(CCAnimationData pData)
    {
        if (pData == null)
        {
            return;
        }
        CurrAnimData = pData;
        m_Animation.Stop();
        m_Animation.wrapMode = pData.mWrapMode;
        m_Animation.CrossFade(pData.AnimName, 0.1f);
        if (!string.IsNullOrEmpty(pData.Audio))
        {
            CCSound.Play(gameObject, pData.Audio, pData.mWrapMode == WrapMode.Loop);
        }
    }

    /// <summary>
    /// Plays the clip at once; the routine returned ends when the clip has played through, so
    /// callers can yield on it.
    /// </summary>
    public IEnumerator StartPlay(CCAnimationData pData)
    {
        PlayAnimation(pData);
        return WaitSeconds(pData == null ? 0f : GetAnimatinClipLength(pData));
    }

    public float GetAnimatinClipLength(CCAnimationData pData)
    {
        AnimationClip clip = m_Animation.GetClip(pData.AnimName);
        return clip == null ? 0f : clip.length;
    }

    /// <summary>
    /// Stops the sound of the current clip.
    /// </summary>
    public void SetStopSound()
    {
        CCSound.Stop(gameObject);
    }

    private IEnumerator WaitSeconds(float pSeconds)
    {
        yield return new WaitForSeconds(pSeconds);
    }
}
