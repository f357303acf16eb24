using strange.extensions.signal.impl;

/// <summary>
/// Forbids touches on the UI buttons.
/// </summary>
public class ForbidButtonUITouchSignal : Signal
{
}
