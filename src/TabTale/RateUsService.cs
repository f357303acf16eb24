using System;
using UnityEngine;
using System.Runtime.InteropServices;

namespace TabTale
{
	public class RateUsService : IRateUsService 
	{
		[Inject]
		public RateUsStateModel rateUsStateModel { get; set;}

		[Inject]
		public IAppInfo appInfoService { get; set; }

        [Inject]
        public GeneralParameterConfigModel generalParametersConfigModel { get; set; }
        private int satisfactionPointsThreshold;
        private int coolDown;

		/// <summary>
		/// This is held in memory only and starts active.
		/// </summary>
		private bool serviceActive = true;

        // ========================================= >>
        // RateUsService
        // ========================================= >>


        [DllImport("__Internal", EntryPoint="_DisplayRateUsModal" )]
		static extern void _DisplayRateUsModal (string applicationId);

        [PostConstruct]
        public void Init()
        {
            satisfactionPointsThreshold = generalParametersConfigModel.GetInt("RateUsSatisfactionPointsThreshold", 0);
            coolDown = generalParametersConfigModel.GetInt("RateUsCoolDown", 0);
        }

        /* increments the number of satisfaction points we have */

        /* called when a certain level has succeeded, for example. */
        public bool SmallSatisfactionPointReached() {
			CheckLastAppVersionUpdatedByService ();

            AddSatisfactionPoint(1);
            // Points are not reset here, so once the threshold is met, later calls keep returning
            // true until something resets them.
            return ShouldShow(false);
        }

        /* called when a certain level has failed while paying for hints, for example. */
        public bool LargeSatisfactionPointReached() {
			CheckLastAppVersionUpdatedByService ();

            // Adding the whole threshold lets one large moment meet the points condition by
            // itself.
            AddSatisfactionPoint(satisfactionPointsThreshold);
            return ShouldShow(false);
        }


		private void CheckLastAppVersionUpdatedByService() {
			var versionWithoutQuotationMarks = this.appInfoService.BundleVersion;
			// Compared part by part, so "1.2.3" is older than "1.3"; a lone number is the major
			// part, and any other non-digit character makes Parse throw.
			Version nTotalLastVersionEver = Version.Parse (versionWithoutQuotationMarks.Contains(".") ? versionWithoutQuotationMarks : versionWithoutQuotationMarks + ".0");
			Version nLastVersionUpdatedByRateUsService;
			var rateServiceVersionWithoutQuotationMarks = this.rateUsStateModel.LastUpdateVersion;
			bool bConversionSucceeded = Version.TryParse(rateServiceVersionWithoutQuotationMarks.Contains(".") ? rateServiceVersionWithoutQuotationMarks : rateServiceVersionWithoutQuotationMarks + ".0", out nLastVersionUpdatedByRateUsService);
			// On failure the out value is null, older than any version, so the current version
			// counts as newer and resets the points.
			if (!bConversionSucceeded) {
				Debug.LogWarning ("[RateUsService] Warning - Could not parse last version updated by rate us service");
			}
			
			if ( nTotalLastVersionEver > nLastVersionUpdatedByRateUsService ) {
				this.rateUsStateModel.LastUpdateVersion = versionWithoutQuotationMarks;
				this.rateUsStateModel.SatisfactionPoints = 0;
			}
		}

        public bool NeverShow {
            get { return this.rateUsStateModel.NeverShow; }
        }

        public bool ShouldShowRateUs()
        {
            return ShouldShow(true);
        }

		public void SetActive( bool active) {
			this.serviceActive = active;
		}
        /* called if the user tapped on a button on the rate us dialog. */
        public void DialogResultEvent(RateUsDialogResult result, bool neverShow) {
            switch (result) {
				case RateUsDialogResult.Okay:
				{
					Debug.Log ("[RateUsService] OPENING STORE FOR RATING!!");
					// Only Okay opens the store; Cancelled changes nothing beyond the opt-out
					// below.
					Application.OpenURL("market://details?id=" + this.appInfoService.ApplicationId);

					break;
				}
            }

            // This is applied for either result, and nothing here clears it again.
            if (neverShow) {
                rateUsStateModel.NeverShow = true;
            }
        }

        /* 
         * This is the meat:
         * Return whether we want to show the rate us dialog, based on the various configuration options we have set.
         * If we do want to show, reset the number of satisfaction points.
         */

        private bool ShouldShow(bool resetPoints = true){
			// The cooldown is in minutes. With the default of 0, neither the cooldown nor the
			// threshold blocks the dialog.
			if (!serviceActive || rateUsStateModel.NeverShow || DateTime.Now.Subtract(rateUsStateModel.LastDisplayed).TotalMinutes < coolDown || rateUsStateModel.SatisfactionPoints < satisfactionPointsThreshold)
            {
                return false;
            }
            if (resetPoints) {
                rateUsStateModel.SatisfactionPoints = 0;
                rateUsStateModel.LastDisplayed = DateTime.Now;
            }
            return true;
        }

        private void AddSatisfactionPoint(int points) {
            rateUsStateModel.SatisfactionPoints += points;
        }

    }
}
