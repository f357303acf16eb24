/// <summary>
/// How a shopper walks on the map: empty-handed, with bags carried in the hand (Ti) or on the
/// arm (Wan).
/// </summary>
public enum MapWalkStatus
{
    Non,
    Ti,
    Wan
}
