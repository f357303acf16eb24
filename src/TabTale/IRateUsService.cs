namespace TabTale
{
	public enum RateUsDialogResult
	{
		Okay,
		Cancelled
	};

	/*
	 * Decides when to ask the user to rate our app.
	 * Makes sure the user isn't bothered too often and is just begging to
	 * be asked :)
	 * never - once this is turned off, it doesn't matter how long has passed since we
	 *         last asked the user and how happy they are, the question is never shown.
	 * last_displayed - records the time in which we last asked the user to rate the app
	 * last_update - keeps track of app updates so the user isn't frustrated by updating and
	 *               seeing the question a minute later.
	 * satisfaction_points - keep track of how often the user who have pleased him (in our app)
	 *                       so we won't ask them before they've had enough.
	 * satisfaction_points_threshold - control the rate us satisfaction somehow
	 */

	public interface IRateUsService
	{
	    /// <summary>
	    /// Adds one point and returns whether the dialog may be shown now. Points are kept, so
	    /// later calls can return true again.
	    /// </summary>
	    bool SmallSatisfactionPointReached ();
        bool LargeSatisfactionPointReached();
		bool ShouldShowRateUs();
		void SetActive(bool active);

        /// <summary>
        /// neverShow is stored whatever the result.
        /// </summary>
        void DialogResultEvent(RateUsDialogResult result, bool neverShow);
	}
}
