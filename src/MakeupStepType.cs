/// <summary>
/// The paintable make-up steps, in the order of their layers (lips 1, cheek 2, eye shadow 3,
/// eyeliner 4).
/// </summary>
public enum MakeupStepType
{
    LipStick,
    LipGloss,
    Cheek,
    EyeShadow,
    EyeLine
}
