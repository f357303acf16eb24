/*
 * Rate-us dialog choices: rate, later or close.
 */
namespace TabTale
{
	public enum RateUsDialogResult
	{
		Rate,
		Later,
		Close
	}
}
