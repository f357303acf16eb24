/*
 * Exposes an id of type TDataId and a check against another id.
 */
namespace TabTale
{
    public interface IIdentifiable<TDataId>
    {
        TDataId GetId();
        bool Identify(TDataId other);
    }
}
