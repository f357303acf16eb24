using strange.extensions.signal.impl;

/// <summary>
/// A finger went down on the screen.
/// </summary>
public class DownEventSignal : Signal
{
}
