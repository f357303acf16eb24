/*
 * Tells a local player apart from a remote one.
 */
namespace TabTale
{
    public enum PlayerType
    {
        Local,
        Remote
    }
}
