/*
 * Refreshes relationships, and refreshes relation scores for one level config id.
 */
namespace TabTale
{
    public interface ISocialSync
    {
        void RefreshRelationsScores(string levelConfigId);

        void RefreshRelationships();
	}
}
