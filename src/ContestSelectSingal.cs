using strange.extensions.signal.impl;

/// <summary>
/// Dispatched with the theme picked on the contest select screen.
/// </summary>
public class ContestSelectSingal : Signal<ContestSceneTag>
{

}
