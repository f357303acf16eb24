/*
 * How a task ended: cancelled, timeout, done or exception.
 */
namespace TabTale
{
    public enum TaskEnding
    {
        Cancelled, Timeout, Done, Exception
    }
}
