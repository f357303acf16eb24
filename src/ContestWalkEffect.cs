using UnityEngine;

/// <summary>
/// The particles that trail a model walking the contest stage.
/// </summary>
public class ContestWalkEffect : MonoBehaviour
{
    /// <summary>
    /// Puts the effect at the feet of the model whose transform is given; it moves with the model
    /// until destroyed.
    /// </summary>
    public static ContestWalkEffect Create(Transform pParent)
    {
        return Instantiate(Resources.Load<ContestWalkEffect>("Contest_Particle_Walk"), pParent, false);
    }
}
