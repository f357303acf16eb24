// Stand-in for the DownTown plugin's TweenPosition (an NGUI-style tween component): moves its object's local position back and forth while enabled.
using UnityEngine;

namespace DownTown
{
    /// <summary>
    /// While enabled, moves the transform's localPosition from `from` to `to` over `duration`
    /// seconds, over and over: with m_bEnableBack it comes back to `from` over the same time,
    /// without it jumps back to `from`. Each enabling starts again at `from`.
    /// </summary>
    public class TweenPosition : MonoBehaviour
    {
        public Vector3 from;
        public Vector3 to;
        public float duration = 1f;
        public bool m_bEnableBack = true;

        private float m_Elapsed;
        private bool m_GoingBack;

        private void OnEnable()
        {
            m_Elapsed = 0f;
            m_GoingBack = false;
            transform.localPosition = from;
        }

        private void Update()
        {
            m_Elapsed += Time.deltaTime;
            float ratio = duration > 0f ? Mathf.Clamp01(m_Elapsed / duration) : 1f;
            transform.localPosition = m_GoingBack ? Vector3.Lerp(to, from, ratio) : Vector3.Lerp(from, to, ratio);
            if (ratio < 1f)
            {
                return;
            }
            m_Elapsed = 0f;
            if (m_bEnableBack)
            {
                m_GoingBack = !m_GoingBack;
            }
            else
            {
                transform.localPosition = from;
            }
        }
    }
}
