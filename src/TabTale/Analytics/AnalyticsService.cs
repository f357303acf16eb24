// Stands in for the SDK's analytics service: no analytics server is reached, so the events are kept in memory and logged.
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace TabTale.Analytics
{
    /// <summary>
    /// Keeps every event it is given, in order, and writes a log line for each.
    /// </summary>
    public class AnalyticsService : IAnalyticsService
    {
        /// <summary>
        /// One event as it was given.
        /// </summary>
        public class LoggedEvent
        {
            public string name;
            public IDictionary<string, object> parameters;
            public bool timed;
            /// <summary>
            /// True for the end of a timed event.
            /// </summary>
            public bool ended;
        }

        public readonly List<LoggedEvent> Events = new List<LoggedEvent>();

        public long Targets { get; set; }

        public void LogEvent(string eventName, IDictionary<string, object> eventParams, bool timed)
        {
            LogEvent(Targets, eventName, eventParams, timed);
        }

        public void LogEvent(long targets, string eventName, IDictionary<string, object> eventParams, bool timed)
        {
            Keep(eventName, eventParams, timed, false);
        }

        public void EndLogEvent(string eventName, IDictionary<string, object> eventParams)
        {
            Keep(eventName, eventParams, true, true);
        }

        public void ReportPurchase(string price, string currency, string productId)
        {
            Dictionary<string, object> purchaseParams = new Dictionary<string, object>();
            purchaseParams["price"] = price;
            purchaseParams["currency"] = currency;
            purchaseParams["productId"] = productId;
            Keep("Purchase", purchaseParams, false, false);
        }

        private void Keep(string eventName, IDictionary<string, object> eventParams, bool timed, bool ended)
        {
            LoggedEvent loggedEvent = new LoggedEvent();
            loggedEvent.name = eventName;
            loggedEvent.parameters = eventParams ?? new Dictionary<string, object>();
            loggedEvent.timed = timed;
            loggedEvent.ended = ended;
            Events.Add(loggedEvent);

            StringBuilder line = new StringBuilder("[Analytics] ");
            line.Append(ended ? "end " : (timed ? "start " : string.Empty)).Append(eventName);
            foreach (KeyValuePair<string, object> pair in loggedEvent.parameters)
            {
                line.Append(' ').Append(pair.Key).Append('=').Append(pair.Value);
            }
            Debug.Log(line.ToString());
        }
    }
}
