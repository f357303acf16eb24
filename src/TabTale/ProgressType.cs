/*
 * Kinds of progress: max level, rank, XP and top score.
 */
namespace TabTale
{
    public enum ProgressType
    {
        maxLevel,
        rank,
        xp,
        topScore
    }
}
