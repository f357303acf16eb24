using UnityEngine;

/// <summary>
/// A one-off shine laid over a skinned mesh, such as a dress just put on: it is made under the
/// mesh's renderer, moves with it and removes itself once played.
/// </summary>
public class TallenorSkinnedMeshEffect : MonoBehaviour
{
    [SerializeField]
    private float m_Duration = 2f;

    private void Start()
    {
        Destroy(gameObject, m_Duration);
    }
}
