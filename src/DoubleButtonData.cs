using UnityEngine;

/// <summary>
/// The local positions of the two targets of a catwalk double button.
/// </summary>
public class DoubleButtonData
{
    public Vector2 pos_01;
    public Vector2 pos_02;
}
