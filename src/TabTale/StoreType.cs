/*
 * Store targets: all, Amazon, Google or iOS.
 */
namespace TabTale
{
	public enum StoreType
	{
        All,
        Amazon,
        Google,   
        iOS
    }
}
