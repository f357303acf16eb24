using System.Collections;
using strange.extensions.command.impl;
using TabTale;
using TabTale.Zenmenia;

/// <summary>
/// Asks the player to rate the game once enough play scenes have been entered (GameData's rate-us
/// list) and the rate-us service agrees; the list starts again after each question. Button one rates
/// the game (and the question is not asked again), button two or a close answers later.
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
        AlertViewPopupControl dialog = GameMainController.Canvas_UI.GetComponentInChildren<AlertViewPopupControl>();
        dialog.SetContentInfo(GameLocalization.Get("txt_rateus_title"), GameLocalization.Get("txt_rateus_message"),
            GameLocalization.Get("txt_rateus_rate"), GameLocalization.Get("txt_rateus_later"));
        // Kept alive until the answer; commands are not MonoBehaviours, so the wait runs on the controller.
        Retain();
        mainCtrl.StartCoroutine(WaitForAnswer(dialog));
    }

    private IEnumerator WaitForAnswer(AlertViewPopupControl dialog)
    {
        while (dialog.Processing)
        {
            yield return null;
        }
        if (dialog.ClickButtonOne)
        {
            rateUsService.DialogResultEvent(RateUsDialogResult.Okay, true);
        }
        else
        {
            rateUsService.DialogResultEvent(RateUsDialogResult.Cancelled, false);
        }
        Release();
    }
}
