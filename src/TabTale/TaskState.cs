/*
 * Task states: ready, started, paused and done.
 */
namespace TabTale
{
    public enum TaskState
    {
        Ready, Started, Paused, Done
    }

}
