/*
 * Sets up the StrangeIoC dependency container for the game: the constructor stores the application
 * instance and calls StartStrange, which registers the bindings in a fixed sequence of groups.
 * Most signals are bound as singletons, so every view or command that injects one gets the same
 * instance, which lets a dispatch in one place reach listeners elsewhere. Some are also bound to
 * commands, so dispatching them runs that command. Bindings marked CrossContext are shared with
 * other contexts rather than kept to this one.
 */
using strange.extensions.context.impl;
using TabTale.Analytics;
using TabTale;
using TabTale.Zenmenia;

namespace TabTale
{
	public class GameContext : BaseContext
	{
		private IGameApplication _container;

		/// <summary>
		/// All bindings are made inside the constructor, so they are in place as soon as the
		/// context object exists.
		/// </summary>
		public GameContext(UnityEngine.MonoBehaviour view) : base(view)
		{
			_container = GameApplication.Instance;
			StartStrange();
		}

		public void StartStrange()
		{
			BindLifecycle();
			BindServices();
			BindStateModels();
            BindCustomDatas();
            BindCustomClass();
            BindSceneSignal();
        }

		private void BindLifecycle()
		{
            // Lifecycle signals are single shared instances, so one dispatch of start or destroy
            // reaches every listener.
            injectionBinder.Bind<StartSignal>().ToSingleton();
			injectionBinder.Bind<OnDestroySignal>().ToSingleton();
		}

		private void BindServices()
		{
            // ReBind replaces any existing binding for the analytics interface instead of adding a
            // second one, and CrossContext shares the one service instance with other contexts.
            injectionBinder.ReBind<IAnalyticsService>().To<AnalyticsService>().ToSingleton().CrossContext();
			injectionBinder.Bind<IRateUsService>().To<RateUsService>().ToSingleton().CrossContext();
		}

		private void BindStateModels()
		{
            // One model instance each, so every injectee reads and writes the same record and gold
            // state.
            injectionBinder.Bind<GameRecordStateModel>().ToSingleton();
			injectionBinder.Bind<GameGoldModel>().ToSingleton ();
		}


        private void BindCustomDatas()
        {
            // ToValue injects the existing GameData.Instance object itself, so injected GameData
            // and the static instance are the same object.
            injectionBinder.Bind<GameData>().ToValue(GameData.Instance);

            injectionBinder.Bind<GameLoadLevelSignal>().ToSingleton();
            // With this command binding, each dispatch of the level-load signal runs
            // GameLoadLevelButtonCommand.
            commandBinder.Bind<GameLoadLevelSignal>().To<GameLoadLevelButtonCommand>();

            injectionBinder.Bind<GameLoadLevelFinishedSignal>().ToSingleton();

            injectionBinder.Bind<ShowOrHideMoreAppsSignal>().ToSingleton();


            injectionBinder.Bind<SceneStatusChangedSingal>().ToSingleton();
            injectionBinder.Bind<GameKeepTransitionSignal>().ToSingleton();
            
        }

        private void BindCustomClass()
        {
            // Each injection of these three types builds a fresh object; CrossContext makes the
            // mapping visible to other contexts.
            injectionBinder.Bind<TallenorAssetData>().CrossContext();
            injectionBinder.Bind<TallenorUICategoryData>().CrossContext();
            injectionBinder.Bind<TallenorMakeupPaintKit>().CrossContext();

            injectionBinder.Bind<ShowOrHideToolTipSignal>().ToSingleton();
            injectionBinder.Bind<UpdateRvButtonSignal>().ToSingleton();
            
            injectionBinder.Bind<RequestGeneralLocalNotificationSignal>().ToSingleton();
            commandBinder.Bind<RequestGeneralLocalNotificationSignal>().To<RequestGeneralLocalNotificationCommand>();
            injectionBinder.Bind<GameCommonIdButtonSignal>().ToSingleton();

            // Gesture and pointer signals are cross-context singletons, so input dispatched under
            // one context reaches listeners in another.
            injectionBinder.Bind<TapGestureSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<DragGestureSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<PinchGestureSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<SwipeGestureSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<TwoFingerDragGestureSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<EnableFingerGestureSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<DownEventSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<UpEventSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<ShowUISplashScreenSignal>().ToSingleton();
            injectionBinder.Bind<HideUISplashScreenSignal>().ToSingleton();

            injectionBinder.Bind<GameShowRateUsSignal>().ToSingleton();
            commandBinder.Bind<GameShowRateUsSignal>().To<GameShowRateUsCommand>();
            injectionBinder.Bind<ForbidButtonUITouchSignal>().ToSingleton();

            injectionBinder.Bind<GameUITouchDownAnimationSignal>().ToSingleton();
            commandBinder.Bind<GameUITouchDownAnimationSignal>().To<GameUITouchDownAnimationCommand>();

            injectionBinder.Bind<GameUITouchUpAnimationSignal>().ToSingleton();
            commandBinder.Bind<GameUITouchUpAnimationSignal>().To<GameUITouchUpAnimationCommand>();

            // Bound per injection like the Tallenor data types above, not as shared singletons.
            injectionBinder.Bind<MakeupStepData>().CrossContext();
            injectionBinder.Bind<MakeUpCategoryItemData>().CrossContext();

            injectionBinder.Bind<MakeupSetupSignal>().ToSingleton().CrossContext();
            // The setup signal is shared across contexts, and dispatching it runs
            // MakeupSetupCommand.
            commandBinder.Bind<MakeupSetupSignal>().To<MakeupSetupCommand>();
            // A single GameMakeupController is shared by everything that injects it.
            injectionBinder.Bind<GameMakeupController>().ToSingleton();
            injectionBinder.Bind<InitMakeupDragToolViewSignal>().ToSingleton();
            injectionBinder.Bind<HideMakeupDragToolViewSignal>().ToSingleton();

            injectionBinder.Bind<SwitchFacePosCameraSignal>().ToSingleton();
            injectionBinder.Bind<MakeUpSelectFaceLipglosses>().ToSingleton();

            injectionBinder.Bind<MakeUpTipsSignal>().ToSingleton();
            injectionBinder.Bind<MakeUpShowNextButtonSignal>().ToSingleton();

            injectionBinder.Bind<HairSalonSwitchAnimationSignal>().ToSingleton();
            injectionBinder.Bind<HairSalonShowPaoSignal>().ToSingleton();
            injectionBinder.Bind<HairSalonStepFinish>().ToSingleton();
            injectionBinder.Bind<HairSalonToNextStepSignal>().ToSingleton();
            injectionBinder.Bind<HairSalonClearWaterSignal>().ToSingleton();
            injectionBinder.Bind<HairSalonToggleChangeSignal>().ToSingleton();
            injectionBinder.Bind<HairSalonPlayCompletePSSignal>().ToSingleton();
            injectionBinder.Bind<HairSalonAllCompleteSignal>().ToSingleton();
            injectionBinder.Bind<HairSalonDyeAnimationSignal>().ToSingleton();
            injectionBinder.Bind<HairSalonDyeWaterClearSignal>().ToSingleton();

            injectionBinder.Bind<GoldBuySignal>().ToSingleton();
            injectionBinder.Bind<GoldBugUpdataPrice>().ToSingleton();
        }

        private void BindSceneSignal()
        {
            injectionBinder.Bind<ProcessBarAddSignal>().ToSingleton();
            injectionBinder.Bind<ShowPromptBubbleSignal>().ToSingleton();
            injectionBinder.Bind<SceneProcessSaveSignal>().ToSingleton();

            injectionBinder.Bind<SaveImageSignal>().ToSingleton();
            // Dispatching SaveImageSignal with its string argument runs SaveImageCommand.
            commandBinder.Bind<SaveImageSignal>().To<SaveImageCommand>();

            injectionBinder.Bind<GameItemFinishSignal>().ToSingleton();
            injectionBinder.Bind<CCPopupViewCloseSignal>().ToSingleton();
            injectionBinder.Bind<OnPopupClosedSingnal>().ToSingleton();

            injectionBinder.Bind<DressColorInitSignal>().ToSingleton();
            injectionBinder.Bind<DressColorBarShowSignal>().ToSingleton();
            injectionBinder.Bind<DressSceneChangeDress>().ToSingleton();
            injectionBinder.Bind<DressSceneCategoryBtnClick>().ToSingleton();

            injectionBinder.Bind<ProducteItemClickSingle>().ToSingleton();
            injectionBinder.Bind<StoreUpdatePriceSignal>().ToSingleton();
            injectionBinder.Bind<PurchasedItemSignal>().ToSingleton();

            injectionBinder.Bind<CSCoverShowSingal>().ToSingleton();
            injectionBinder.Bind<CSStartSelectedSingal>().ToSingleton();
            injectionBinder.Bind<CSRestartSingal>().ToSingleton();
            
            // The contest signals rely on being singletons: the score and rotate signals only
            // reach ContestCatwalkControl and ContestCameraFollow if dispatchers inject the same
            // instance those views listen on.
            injectionBinder.Bind<ContestSelectSingal>().ToSingleton();
            injectionBinder.Bind<ContestNextStepSingal>().ToSingleton();
            injectionBinder.Bind<ContestSceneReadySingal>().ToSingleton();
            injectionBinder.Bind<ContestRotateSingal>().ToSingleton();
            injectionBinder.Bind<TShowSendScoreSignal>().ToSingleton();
            injectionBinder.Bind<TShowCameraEffectSignal>().ToSingleton();

            injectionBinder.Bind<GenerateStarSingal>().ToSingleton();
            injectionBinder.Bind<GoldMoveFinishSignal>().ToSingleton();
            // GoldAddSignal carries the gold amounts that ContestCatwalkControl.AddScore
            // dispatches.
            injectionBinder.Bind<GoldAddSignal>().ToSingleton();
            
        }
    }

}
