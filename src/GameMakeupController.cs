/// <summary>
/// The make-up painting controller: keeps the step that face painting (lips, cheeks) and eye
/// painting (eye shadow, eyeliner) currently use, and their brush sizes.
/// </summary>
public class GameMakeupController
{
    public MakeupStepData MakeupData { get; private set; }
    public MakeupStepData EyeShadowData { get; private set; }
    public float BrushSize { get; private set; }
    public float EyeShadowBrushSize { get; private set; }

    public void SetMakeupData(MakeupStepData data)
    {
        MakeupData = data;
    }

    public void SetMakeupEyeShadowData(MakeupStepData data)
    {
        EyeShadowData = data;
    }

    public void UpdateBrushSize(float size)
    {
        BrushSize = size;
    }

    public void UpdateEyeShadowBrushSize(float size)
    {
        EyeShadowBrushSize = size;
    }
}
