namespace TabTale
{
	public interface IRateUsService
	{
		bool					SmallSatisfactionPointReached ();
		bool					LargeSatisfactionPointReached ();
		bool					ShouldShowRateUs();
		void					SetActive(bool active);
		/// <summary>
		/// Receives the dialog choice together with the never flag.
		/// </summary>
		void 					DialogResultEvent(RateUsDialogResult result, bool never);
	}
}
