/*
 * Shows a general dialog and returns an IModalHandle; overriding is on by default and outside-tap
 * close is off.
 */
namespace TabTale
{
    public interface IGeneralDialogService : IService
    {
        IModalHandle Show(GeneralDialogData data, bool isOverriding=true, bool isCloseOnOutSideTap=false);
    }

    
}
