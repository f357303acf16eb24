using strange.extensions.signal.impl;

/// <summary>
/// Dispatched when the catwalk round is over, so the contest moves to its next step.
/// </summary>
public class ContestNextStepSingal : Signal
{

}
