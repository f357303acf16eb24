// Stand-in for the TabTale SDK's signals the game binds or listens to (TabTale.*Signal): signals without a body of their own.
using strange.extensions.signal.impl;

namespace TabTale
{
	/// <summary>
	/// An in-app purchase went through.
	/// </summary>
	public class PurchasedIAPSignal : Signal { }

	/// <summary>
	/// The app started.
	/// </summary>
	public class StartSignal : Signal { }

	/// <summary>
	/// The app is shutting down.
	/// </summary>
	public class OnDestroySignal : Signal { }

	/// <summary>
	/// true shows the "more apps" button, false hides it.
	/// </summary>
	public class ShowOrHideMoreAppsSignal : Signal<bool> { }

	public class ShowUISplashScreenSignal : Signal { }

	public class HideUISplashScreenSignal : Signal { }

	/// <summary>
	/// Rewarded-video buttons should refresh their state.
	/// </summary>
	public class UpdateRvButtonSignal : Signal { }

	/// <summary>
	/// A restore of purchases ended; true when it succeeded.
	/// </summary>
	public class PurchasesRestoredSignal : Signal<bool> { }

	/// <summary>
	/// New social requests arrived (see RequestStateModel).
	/// </summary>
	public class RequestReceivedSignal : Signal { }

	/// <summary>
	/// Asks for the SDK's general local notification to be scheduled (runs
	/// RequestGeneralLocalNotificationCommand when bound).
	/// </summary>
	public class RequestGeneralLocalNotificationSignal : Signal { }
}
