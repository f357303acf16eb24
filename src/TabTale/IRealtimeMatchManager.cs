/*
 * Starts either a multiplayer match search or a quick match search.
 */
namespace TabTale
{
    public interface IRealtimeMatchManager
    {
        void FindMultiplayerMatch();
        void FindQuickMatch();
    }
}
