// Stand-in for the FingerGestures asset's gesture events: plain settable data classes that the game's gesture signals carry.
using UnityEngine;

/// <summary>What every recognized gesture reports: where it is on screen and when it began.</summary>
public class Gesture
{
    public Vector2 Position { get; set; }
    public Vector2 StartPosition { get; set; }
    public float StartTime { get; set; }
    public float ElapsedTime { get; set; }
}

/// <summary>Steps of a gesture that lasts over several frames.</summary>
public enum ContinuousGesturePhase
{
    None,
    Started,
    Updated,
    Ended
}

/// <summary>A gesture reported on every frame while it lasts (drag, pinch).</summary>
public class ContinuousGesture : Gesture
{
    public ContinuousGesturePhase Phase { get; set; }
}

/// <summary>A gesture reported once, when it is complete (tap, swipe).</summary>
public class DiscreteGesture : Gesture
{
}

/// <summary>One finger moving on the screen.</summary>
public class DragGesture : ContinuousGesture
{
    /// <summary>Movement since the last report, in screen pixels.</summary>
    public Vector2 DeltaMove { get; set; }

    /// <summary>Movement since the drag started, in screen pixels.</summary>
    public Vector2 TotalMove { get; set; }
}

/// <summary>Two fingers moving closer or apart.</summary>
public class PinchGesture : ContinuousGesture
{
    /// <summary>Change of the gap since the last report, in screen pixels.</summary>
    public float Delta { get; set; }

    /// <summary>Distance between the two fingers, in screen pixels.</summary>
    public float Gap { get; set; }
}

/// <summary>A quick stroke of a finger.</summary>
public class SwipeGesture : DiscreteGesture
{
    /// <summary>Total movement of the stroke, in screen pixels.</summary>
    public Vector2 Move { get; set; }

    /// <summary>Speed of the stroke, in screen pixels per second.</summary>
    public float Velocity { get; set; }
}

/// <summary>One or more quick touches at one place.</summary>
public class TapGesture : DiscreteGesture
{
    public int Taps { get; set; }
}
