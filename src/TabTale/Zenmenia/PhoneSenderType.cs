/*
 * Message senders numbered one to four, with zero for none.
 */
namespace TabTale.Zenmenia
{

    public enum PhoneSenderType
    {
        None = 0,
        BoyDesigner = 1,
        GirlDesigner = 2,
        Designer = 3,
        Friends = 4,
    }
}
