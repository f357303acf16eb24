using strange.extensions.signal.impl;
using UnityEngine;

/// <summary>
/// A pressed UI element was released; each dispatch runs GameUITouchUpAnimationCommand on it.
/// </summary>
public class GameUITouchUpAnimationSignal : Signal<GameObject>
{
}
