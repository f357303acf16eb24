/// <summary>
/// The make-up tools.
/// </summary>
public enum MakeUpCategoryType
{
    None,
    EyeShadows,
    EyeLiners,
    EyelashCurlers,
    EyebrowPencils,
    EyeLens,
    FaceBlushes,
    FaceLipsticks,
    FaceLipglosses,
    FacePaintings
}
