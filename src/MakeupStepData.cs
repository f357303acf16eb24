using UnityEngine;

/// <summary>
/// One paintable make-up step as MakeupSetupCommand sets it up: the brush, the masks, the layer
/// it paints on and the pattern it lays down.
/// </summary>
public class MakeupStepData
{
    public MakeupStepType stepType;
    public int layerId;
    public Texture2D brushMask;
    public Texture2D eraseMask;
    /// <summary>
    /// The area of the face the step may paint.
    /// </summary>
    public Texture2D canvasMask;
    public Texture2D patternMask;
    public TallenorMakeupPattern.FillMode patternFillMode;
}
