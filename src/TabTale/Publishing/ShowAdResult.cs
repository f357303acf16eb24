/*
 * Ad outcomes: failure, no ad, rewarded or unrewarded.
 */
namespace TabTale.Publishing
{
	public enum ShowAdResult
	{
		Failure,
		NoAd,
		Rewarded,
		Unrewarded
	}
}
