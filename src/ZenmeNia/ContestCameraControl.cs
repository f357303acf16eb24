using System.Collections;
using UnityEngine;

namespace ZenmeNia
{
    /// <summary>
    /// One camera move of the contest catwalk: plays this control's clip on the Animation beside
    /// it.
    /// </summary>
    [RequireComponent(typeof(Animation))]
    public class ContestCameraControl : MonoBehaviour
    {
        /// <summary>
        /// The clip of this camera move.
        /// </summary>
        [SerializeField]
        string m_AnimName = string.Empty;

        Animation m_Animation;

        void Awake()
        {
            m_Animation = GetComponent<Animation>();
        }

        /// <summary>
        /// The length in seconds of this control's clip.
        /// </summary>
        public float Length
        {
            get { return m_Animation.GetClip(m_AnimName).length; }
        }

        public void PlayAnimation()
        {
            m_Animation.Play(m_AnimName);
        }

        /// <summary>
        /// Plays the named clip, or this control's own clip when the name is empty, and ends when
        /// the clip does.
        /// </summary>
        public IEnumerator Play(string animName)
        {
            if (string.IsNullOrEmpty(animName))
            {
                animName = m_AnimName;
            }
            m_Animation.Play(animName);
            yield return new WaitForSeconds(m_Animation.GetClip(animName).length);
        }

        public void Stop()
        {
            m_Animation.Stop();
        }
    }
}
