/*
 * Base interface whose implementers must all provide psdkStartedEvent.
 */
namespace TabTale.Plugins.PSDK{

	public interface IPsdkService
	{
		void psdkStartedEvent();
	}
}
