/// <summary>
/// A scene's plan for a character's animations: the clip to play when the current one has ended,
/// and the clip that answers a touch on a part of the body.
/// </summary>
public interface ISceneAnimationData
{
    CCAnimationData GetNextAnimData();

    CCAnimationData GetTouchData(CharacterPart part);
}
