/*
 * Strange IoC signal that carries a PinchGesture to its listeners.
 */
using TabTale;
using strange.extensions.signal.impl;

namespace TabTale.Zenmenia
{
    public class PinchGestureSignal : Signal<PinchGesture>
    {

    }
}
