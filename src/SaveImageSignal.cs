using strange.extensions.signal.impl;

/// <summary>
/// Save image signal.
/// </summary>
public class SaveImageSignal : Signal<string>
{
    
}
