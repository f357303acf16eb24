/*
 * Adds or clears breadcrumb strings, and returns its implementation.
 */
namespace TabTale.Plugins.PSDK
{
	public interface IPsdkCrashTool:IPsdkService{
	void AddBreadCrumb(string crumb);
	void ClearAllBreradCrumbs();

		IPsdkCrashTool GetImplementation();
	}
}
