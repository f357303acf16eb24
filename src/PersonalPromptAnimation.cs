/*
 * Pulses the object's scale between its starting size and m_Scale. Each half of the pulse takes
 * m_Time seconds, and the loop count of int.MaxValue keeps it running from Start onward.
 */
using UnityEngine;

public class PersonalPromptAnimation : MonoBehaviour {
    [SerializeField] private float m_Scale = 1.1f;
    [SerializeField] private float m_Time = 1;

    [SerializeField] private void Start() {
        PlayAnim();
    }

    private void PlayAnim() {
        LeanTween.scale(gameObject, Vector3.one * m_Scale, m_Time).setLoopCount(int.MaxValue).setLoopPingPong();
    }
}
