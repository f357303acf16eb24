/*
 * OnBackPressed handles a back press and returns a bool.
 */
namespace TabTale
{
    public interface IPsdkCoreServices
    {
        bool OnBackPressed();
    }
}
