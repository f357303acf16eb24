using strange.extensions.signal.impl;

/// <summary>
/// Dispatched once a scene has loaded and its transition overlay is gone.
/// </summary>
public class GameLoadLevelFinishedSignal : Signal
{
}
