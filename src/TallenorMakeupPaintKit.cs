/// <summary>
/// The make-up paint kit, bound for injection in GameContext; no view or command of the game
/// injects it or uses any member of it.
/// </summary>
public class TallenorMakeupPaintKit
{

}
