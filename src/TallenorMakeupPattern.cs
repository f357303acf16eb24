/// <summary>
/// A make-up pattern of the paint kit: the texture a brush stroke lays down.
/// </summary>
public class TallenorMakeupPattern
{
    /// <summary>
    /// How the pattern texture is placed: CanvasArea stretches it over the canvas mask's area.
    /// </summary>
    public enum FillMode
    {
        CanvasArea
    }
}
