/*
 * State ids start at one, running from connection up to currency at five.
 */
namespace TabTale
{
    public enum StateId
    {
        Connection = 1,
        Player = 2,
        Building = 3,
        Avatar = 4,
        Currency = 5,
    }
}
