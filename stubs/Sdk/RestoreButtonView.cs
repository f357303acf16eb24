// Stand-in for the TabTale SDK's TabTale.RestoreButtonView: the store's restore-purchases button; the billing stand-in has nothing to restore.
using UnityEngine;

namespace TabTale
{
	public class RestoreButtonView : GameView
	{
		[Inject]
		public PurchasesRestoredSignal purchasesRestoredSignal { get; set; }

		/// <summary>
		/// Asks the store to restore purchases. No store is reached, so the restore fails at once:
		/// PurchasesRestoredSignal is dispatched with false.
		/// </summary>
		public void OnClick()
		{
			Debug.Log("[RestoreButtonView] restore purchases: no store here, nothing restored");
			purchasesRestoredSignal.Dispatch(false);
		}
	}
}
