/// <summary>
/// The direction of the first move of a drag on a list button.
/// </summary>
public enum DragMoveType
{
    Horizontal,
    Vertical
}
