/// <summary>
/// Names of the character's animation sounds.
/// </summary>
public static class Audio
{
    public static string animation_idle { get { return "animation_idle"; } }
    public static string animation_walk { get { return "animation_walk"; } }
}
