/*
 * Shows or hides a mask and exposes a MaskClickEvent.
 */
using System;

namespace TabTale
{
    public interface IModalsCanvas
    {
        event Action MaskClickEvent;
        void ShowMask();
        void HideMask();
    }
}
