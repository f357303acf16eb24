using strange.extensions.signal.impl;

/// <summary>
/// Asks for the rate-us question; each dispatch runs GameShowRateUsCommand.
/// </summary>
public class GameShowRateUsSignal : Signal
{
}
