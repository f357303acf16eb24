/*
 * Strange IoC signal that carries a DragGesture to its listeners.
 */
using UnityEngine;
using TabTale;
using strange.extensions.signal.impl;


namespace TabTale.Zenmenia
{
    public class DragGestureSignal : Signal<DragGesture>
    {

    }
}
