/*
 * Strange IoC signal that carries an on or off flag for finger gestures.
 */
using TabTale;
using strange.extensions.signal.impl;

namespace TabTale.Zenmenia
{
    public class EnableFingerGestureSignal : Signal<bool>
    {
    }
}
