/// <summary>
/// The state of the current scene: Ready while it loads, Play once it can be played, Using while
/// the player is busy with an item (a drag or an outfit being put on).
/// </summary>
public enum SceneStatus
{
    Ready,
    Play,
    Using
}
