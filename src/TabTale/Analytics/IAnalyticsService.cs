/*
 * Declares the analytics service contract on top of IGsdkAnalyticsProvider: it logs events, ends
 * timed events and reports purchases.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace TabTale.Analytics
{
	public interface IAnalyticsService : IGsdkAnalyticsProvider {

        long Targets {get; set;}

		void LogEvent(string eventName, IDictionary<string, object> eventParams, bool timed);
		/// <summary>
		/// Same as the overload above, but with an explicit long targets argument.
		/// </summary>
		void LogEvent(long targets, string eventName, IDictionary<string, object> eventParams, bool timed);
		void EndLogEvent(string eventName, IDictionary<string, object> eventParams);
        void ReportPurchase (string price, string currency, string productId);
    }
}
