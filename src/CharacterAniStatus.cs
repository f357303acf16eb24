/// <summary>
/// What a character's animation is doing: standing by or holding a pose.
/// </summary>
public enum CharacterAniStatus
{
    Standby,
    Pose
}
