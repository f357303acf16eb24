/*
 * Strange IoC signal that carries a SwipeGesture to its listeners.
 */
using TabTale;
using strange.extensions.signal.impl;

namespace TabTale.Zenmenia
{
    public class SwipeGestureSignal : Signal<SwipeGesture>
    {

    }
}
