/*
 * Phone message codes: main lose is 100, dress to spa ends are 102 to 104, main win is 200, and
 * there are further 900s and 1000s codes.
 */
namespace TabTale.Zenmenia
{

    public enum PhoneMsgType
    {
        None = 0,
        Idle = 1,

        FirstMainFinish = 900,
        DailyInviation = 901,
        WinMain=200,
        LoseMain=100,
        EndDress = 102,
        EndMakeUp = 103,
        EndSpa = 104,
        FirstPlay =1000,
        FirstPlayNext =1001,
        FirstPlayNextTwo =1002,

    }

}
