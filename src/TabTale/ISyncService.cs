/*
 * Reads and reports the max progress, syncs data and asks for the server time.
 */
namespace TabTale
{
	public interface ISyncService
	{
		int								GetMaxProgress();
		void							ReportMaxProgress (int maxProgress);
		void							SyncData();
		void							GetServerTime();
	}
}
