/*
 * Keeps a "new requests" counter label up to date by reading the injected request state model each
 * time the request-received signal fires, subscribing and unsubscribing through the base view's
 * listener hooks.
 */
using UnityEngine.UI;
using UnityEngine;

namespace TabTale
{
	public class ReceivedRequestView : MainView
	{
		/// <summary>
		/// Injects
		/// </summary>

		[Inject]
		public RequestStateModel requestsStateModel { get; set; }

		[Inject]
		public RequestReceivedSignal requestReceivedSignal { get; set; }

		/// <summary>
		/// Parameters
		/// </summary>

		public Text newCounter;
		public GameObject[] newRequestArrivedUI;
		public GameObject[] noNewRequestsUI;

		protected override void OnRegister()
		{
			base.OnRegister ();
		}

		protected override void AddListeners()
		{
			requestReceivedSignal.AddListener (UpdateCounterUI);
		}

		protected override void RemoveListeners()
		{
			requestReceivedSignal.RemoveListener (UpdateCounterUI);
		}

		private void UpdateCounterUI()
		{
			// When the model reports no new requests, the label keeps its current text instead of
			// being cleared.
			newCounter.text = requestsStateModel.hasNewRequests ? requestsStateModel.newRequests : newCounter.text;
		}

		public void OnDestroy()
		{
			base.OnDestroy ();
		}
	}
}
