// Stand-in for the TabTale SDK's TabTale.IAppInfo: the app's store id and version.
namespace TabTale
{
	public interface IAppInfo
	{
		string ApplicationId { get; }

		/// <summary>
		/// Dotted digits, e.g. "1.0".
		/// </summary>
		string BundleVersion { get; }
	}
}
