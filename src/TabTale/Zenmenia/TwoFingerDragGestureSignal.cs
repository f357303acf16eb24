using TabTale;
using strange.extensions.signal.impl;

namespace TabTale.Zenmenia
{
    /// <summary>
    /// Separate signal class so two-finger drags reach different listeners than one-finger drags.
    /// </summary>
    public class TwoFingerDragGestureSignal : Signal<DragGesture>
    {

    }
}
