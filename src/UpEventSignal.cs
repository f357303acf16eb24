using strange.extensions.signal.impl;

/// <summary>
/// A finger went up from the screen.
/// </summary>
public class UpEventSignal : Signal
{
}
