/*
 * Analytics contract that logs events with object or string parameters, ends timed events, logs
 * complex events, reports purchases and returns its implementation.
 */
using System.Collections.Generic;
namespace TabTale.Plugins.PSDK
{
public interface IPsdkAnalytics:IPsdkService {
	void LogEvent(long targets, string eventName, IDictionary<string, object> eventParams, bool timed);

	void EndLogEvent(string eventName, IDictionary<string, object> eventParams);

	/// <summary>
	/// String-valued overload; unlike the object overload above, it takes no targets argument.
	/// </summary>
	void LogEvent(string eventName, IDictionary<string, string> eventParams, bool timed);

	void EndLogEvent(string eventName, IDictionary<string, string> eventParams);

	void LogComplexEvent(string eventName, IDictionary<string, object> eventParams);

	void ReportPurchase(string price, string currency, string productId);

		IPsdkAnalytics GetImplementation();
	}
}
