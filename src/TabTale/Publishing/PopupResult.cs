/*
 * Popup end results, plus delegates that receive a modal handle alone or together with a
 * PopupResult.
 */
namespace TabTale.Publishing {

	public enum PopupEndResult
	{
		Unknown,
		Fail,
		ContentConsumed,
		Close,
		NoContent
	}

    public delegate void PopupHandleReceiver(IModalHandle handle);

	public delegate void PopupResultHandler(IModalHandle handle, PopupResult result);

}
