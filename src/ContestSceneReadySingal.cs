using strange.extensions.signal.impl;

/// <summary>
/// Dispatched when the player confirms the get-ready popup, so the chosen theme goes ahead.
/// </summary>
public class ContestSceneReadySingal : Signal
{

}
