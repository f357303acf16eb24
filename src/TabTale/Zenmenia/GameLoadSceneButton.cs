/*
 * Button that dispatches the injected load-level signal with its configured m_SceneID, both on
 * click and when the back button service reports a back press. When EnableBackService is set, it
 * registers with that service as listeners are added and unregisters as they are removed, and
 * HandleBackButtonPress returns true to report the press as handled.
 */
using TabTale;

namespace TabTale.Zenmenia
{	
	public  class GameLoadSceneButton : CCButton , IBackButtonListener
	{
		public GameSceneID m_SceneID;
		public bool         EnableBackService = true;

		[Inject]
		public GameLoadLevelSignal loadLevelSignal {get;set;}

		protected override void OnButtonClick ()
		{
			base.OnButtonClick ();
			loadLevelSignal.Dispatch(m_SceneID);
		}

        protected override void AddListeners()
        {
            base.AddListeners();

			if(EnableBackService)
			{
				SubscribeToBackButtonEvent();
			}
        }

        protected override void RemoveListeners()
		{
			base.RemoveListeners();

			if(EnableBackService)
			{
				UnSubscribeFromBackButtonEvent();
			}
		}

		[Inject]	public BackButtonService 								backButtonService {get;set;}

		public void		SubscribeToBackButtonEvent		()
		{
			backButtonService.AddListener(this);
		}

		public void		UnSubscribeFromBackButtonEvent()
		{
			backButtonService.RemoveListener(this);
		}

		//------------------ interface method
		public bool    HandleBackButtonPress()
		{
			loadLevelSignal.Dispatch(m_SceneID);
			return true;
		}
	}
}
