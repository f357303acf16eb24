/*
 * Shared data that exposes a table name, an id, a log string and a clone.
 */
namespace TabTale
{
    public interface ISharedData
    {
        string GetTableName();

        string GetId();

        string ToLogString();

        ISharedData Clone();
    }
}
