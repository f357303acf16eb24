using strange.extensions.signal.impl;

/// <summary>
/// Asks for a scene to be loaded; each dispatch runs GameLoadLevelButtonCommand, and open scenes
/// end themselves on it.
/// </summary>
public class GameLoadLevelSignal : Signal<GameSceneID>
{
}
