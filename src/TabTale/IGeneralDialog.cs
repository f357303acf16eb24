/*
 * A dialog that is shown with GeneralDialogData, can be hidden, and exposes OnDestroyEvent.
 */
using System;

namespace TabTale
{
    public interface IGeneralDialog
    {
        event Action OnDestroyEvent;
        
        void Show(GeneralDialogData data);
        void Hide();
    }
}
