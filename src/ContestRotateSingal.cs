using strange.extensions.signal.impl;

/// <summary>
/// True when a contest model starts turning on the spot, false when the turn is over.
/// </summary>
public class ContestRotateSingal : Signal<bool>
{

}
