using strange.extensions.signal.impl;

/// <summary>
/// true holds the scene transition overlay while a scene sets itself up; false lets the load
/// finish.
/// </summary>
public class GameKeepTransitionSignal : Signal<bool>
{
}
