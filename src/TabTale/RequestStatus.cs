/*
 * Request states: sent, received, claimed and expired.
 */
namespace TabTale
{
    public enum RequestStatus
    {
        Sent, Received, Claimed, Expired
    }

}
