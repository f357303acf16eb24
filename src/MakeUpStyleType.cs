/// <summary>
/// How a make-up tool changes the face: adds a layer, swaps a part or paints.
/// </summary>
public enum MakeUpStyleType
{
    Add,
    Change,
    Paint
}
