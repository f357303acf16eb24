/*
 * State data that exposes a state name, a log string and a clone.
 */
namespace TabTale
{
    public interface IStateData
    {
        string GetStateName();

        string ToLogString();

        IStateData Clone();
    }
}
