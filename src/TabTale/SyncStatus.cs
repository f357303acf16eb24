/*
 * Sync states: updated, outdated, in progress or no change.
 */
namespace TabTale
{
	public enum SyncStatus
	{
		Updated,
		Outdated,
		InProgress,
		NoChange,
	}
}
