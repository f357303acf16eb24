// Stand-in for the SDK's TabTale.LocationClosedSignal (in src/ because it carries the game's TabTale.Publishing.LocationResult): dispatched when an ad closes.
using strange.extensions.signal.impl;
using TabTale.Publishing;

namespace TabTale
{
    public class LocationClosedSignal : Signal<LocationResult>
    {
    }
}
