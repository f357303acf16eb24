// Stand-in for TabTale SDK types that the game names only in interface signatures (TabTale.*): no members are called.
using System.Collections.Generic;

namespace TabTale
{
	/// <summary>
	/// A parsed JSON value of the SDK's data layer.
	/// </summary>
	public class DataElement
	{
	}

	/// <summary>
	/// A dictionary whose indexer answers the value type's default for a missing key.
	/// </summary>
	public class DefaultingDictionary<TKey, TValue> : Dictionary<TKey, TValue>
	{
		public new TValue this[TKey key]
		{
			get
			{
				TValue value;
				return TryGetValue(key, out value) ? value : default(TValue);
			}
			set { base[key] = value; }
		}
	}

	/// <summary>
	/// The content of a general dialog.
	/// </summary>
	public class GeneralDialogData
	{
	}

	/// <summary>
	/// An analytics provider of the SDK.
	/// </summary>
	public interface IGsdkAnalyticsProvider
	{
	}

	/// <summary>
	/// A scheduled local notification.
	/// </summary>
	public interface ILocalGameNotifiation
	{
	}

	/// <summary>
	/// A handle to an open modal.
	/// </summary>
	public interface IModalHandle
	{
	}

	/// <summary>
	/// Resolves the services of a module.
	/// </summary>
	public interface IServiceResolver
	{
	}

	/// <summary>
	/// A unit of start-up work (the game's ITask of TResult adds progress and a result).
	/// </summary>
	public interface ITask
	{
	}

	/// <summary>
	/// What a popup ended with.
	/// </summary>
	public class PopupResult
	{
	}

	/// <summary>
	/// A queue of start-up tasks.
	/// </summary>
	public class TaskQueue
	{
	}

	/// <summary>
	/// The social network a player comes from.
	/// </summary>
	public enum SocialNetwork
	{
		None,
		Facebook,
		GameCenter,
		GooglePlay
	}
}
