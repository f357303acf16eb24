/*
 * Five match states, which take the values zero to four in declaration order.
 */
namespace TabTale
{
    public enum MatchStatus
    {
        Lost, Pause, Playing, Ready, Won
    }
}
