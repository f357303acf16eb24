/// <summary>
/// The two make-up scenes.
/// </summary>
public enum MakeUpSceneType
{
    None,
    Eye,
    Face
}
