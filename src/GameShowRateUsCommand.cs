using strange.extensions.command.impl;
using TabTale;
using TabTale.Zenmenia;

/// <summary>
/// Asks the player to rate the game once enough play scenes have been entered (GameData's rate-us
/// list) and the rate-us service agrees; the list starts again after each question.
/// </summary>
public class GameShowRateUsCommand : Command
{
    [Inject]
    public IRateUsService rateUsService { get; set; }

    [Inject]
    public GameData mData { get; set; }

    [Inject]
    public GameMainController mainCtrl { get; set; }

    public override void Execute()
    {
        if (!mData.FinishRateusShowedLimit())
        {
            return;
        }
        if (!rateUsService.ShouldShowRateUs())
        {
            return;
        }
        mData.ClearRateusLimitData();
        mainCtrl.ShowPopup("Panel_RateUs");
    }
}
