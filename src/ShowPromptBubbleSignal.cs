using strange.extensions.signal.impl;

/// <summary>
/// Shows the scene's prompt bubble.
/// </summary>
public class ShowPromptBubbleSignal : Signal
{
}
