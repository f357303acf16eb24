/*
 * Request kinds: invite, gift, ask for, or failed.
 */
namespace TabTale
{
    public enum RequestType
    {
        invite,
        gift,
        askFor,
        failed
    }
}
