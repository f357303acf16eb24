using TabTale;

/// <summary>
/// The game's main controller.
/// </summary>
public class GameMainController
{
    /// <summary>
    /// The game's saved record.
    /// </summary>
    public static GameRecordStateModel Record { get; set; }
}
