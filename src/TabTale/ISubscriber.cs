/*
 * Exposes the retainer for handlers of the class type THandler.
 */
namespace TabTale
{
    public interface ISubscriber<THandler> where THandler : class
    {
        IRetainer<THandler> Retainer { get; }
    }
}
