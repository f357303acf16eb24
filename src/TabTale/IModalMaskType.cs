/*
 * Three modal mask modes numbered zero to two: masked, close on outside tap and non-masked.
 */
namespace TabTale
{
    public enum IModalMaskType
    {
        Masked = 0,
        CloseOnOutSideTap = 1,
        NonMasked = 2,
    }
}
