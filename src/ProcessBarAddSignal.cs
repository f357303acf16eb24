using strange.extensions.signal.impl;

/// <summary>
/// Adds the given number of stars to the scene's progress bar.
/// </summary>
public class ProcessBarAddSignal : Signal<int>
{
}
