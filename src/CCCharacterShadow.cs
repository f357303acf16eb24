using UnityEngine;

/// <summary>
/// A character's shadow on the ground: an object of its own beside the character, so that it can
/// be shown apart from it, which follows the character's position.
/// </summary>
public class CCCharacterShadow : MonoBehaviour
{
    private Transform m_Target;

    public void Follow(Transform pTarget)
    {
        m_Target = pTarget;
        UpdatePosition();
    }

    private void LateUpdate()
    {
        UpdatePosition();
    }

    /// <summary>
    /// Puts the shadow under the character at once, e.g. after the character has been placed.
    /// </summary>
    public void UpdatePosition()
    {
        if (m_Target != null)
        {
            transform.position = m_Target.position;
        }
    }
}
