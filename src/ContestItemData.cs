/// <summary>
/// One video-locked theme card of the contest select screen.
/// </summary>
public class ContestItemData
{
    public ContestSceneTag scene_tag;
    /// <summary>
    /// Set once a contest has been entered with this theme; the card then gets a new theme.
    /// </summary>
    public bool IsEnter;
    /// <summary>
    /// Set once a video has unlocked the card; it stays unlocked until the card gets a new theme.
    /// </summary>
    public bool IsRVReleased;

    public ContestItemData(ContestSceneTag tag)
    {
        scene_tag = tag;
    }
}
