/*
 * Init returns an IPromise from strange's promise extension.
 */
using strange.extensions.promise.api;
namespace TabTale
{
    public interface IPsdkCoreInitializer
    {
        IPromise Init();
    }
}
