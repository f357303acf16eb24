using strange.extensions.signal.impl;
using UnityEngine;

/// <summary>
/// A UI element was pressed; each dispatch runs GameUITouchDownAnimationCommand on it.
/// </summary>
public class GameUITouchDownAnimationSignal : Signal<GameObject>
{
}
