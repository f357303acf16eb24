// Stand-in for the TabTale SDK's TabTale.BaseContext: the SDK's context; it binds the SDK services and models the game injects.
using strange.extensions.context.impl;
using TabTale.Services;
using TabTale.StoreServices;
using UnityEngine;

namespace TabTale
{
	/// <summary>
	/// The bindings are made in the constructor, before the game's context (a subclass) adds its
	/// own. The game binds the SDK signals it names itself (StartSignal, OnDestroySignal,
	/// ShowOrHideMoreAppsSignal, ...), so they are not bound here.
	/// </summary>
	public class BaseContext : MVCSContext
	{
		public BaseContext(MonoBehaviour view) : base(view)
		{
			BindSdkServices();
		}

		private void BindSdkServices()
		{
			injectionBinder.Bind<IAppInfo>().To<AppInfo>().ToSingleton();
			injectionBinder.Bind<NetworkCheck>().ToSingleton();
			injectionBinder.Bind<BackButtonService>().ToSingleton();

			injectionBinder.Bind<IBillingService>().To<BillingService>().ToSingleton();
			injectionBinder.Bind<StoreManager>().ToSingleton();
			injectionBinder.Bind<PurchasedIAPSignal>().ToSingleton();
			injectionBinder.Bind<PurchasesRestoredSignal>().ToSingleton();

			injectionBinder.Bind<ItemConfigModel>().ToSingleton();
			injectionBinder.Bind<IAPConfigModel>().ToSingleton();
			injectionBinder.Bind<GeneralParameterConfigModel>().ToSingleton();

			injectionBinder.Bind<InventoryStateModel>().ToSingleton();
			injectionBinder.Bind<RateUsStateModel>().ToSingleton();
			injectionBinder.Bind<RequestStateModel>().ToSingleton();
			injectionBinder.Bind<RequestReceivedSignal>().ToSingleton();
		}
	}
}
