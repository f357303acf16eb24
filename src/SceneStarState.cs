/// <summary>
/// How a scene was unlocked, which picks its row of star rewards.
/// </summary>
public enum SceneStarState
{
    Released,
    RV,
    Reward
}
