/*
 * Strange IoC signal that carries a TapGesture to its listeners.
 */
using TabTale;
using strange.extensions.signal.impl;

namespace TabTale.Zenmenia
{
    public class TapGestureSignal : Signal<TapGesture>
    {
    }
}
