using UnityEngine;
using UnityEngine.SceneManagement;
using strange.extensions.injector.api;
using TabTale;
using TabTale.Zenmenia;

/// <summary>
/// The start of the game: the component the engine finds on the boot scene's root object. Awake
/// makes the context and what it and the views need; Start loads the first scene as the engine
/// loads a build's first scene: with no scene before it, the scene starts itself (CCSceneBase.PlayStart).
/// </summary>
public class GameBoot : MonoBehaviour
{
    public GameContext Context { get; private set; }

    void Awake()
    {
        // The root is the context's view and holds the main controller: it lives for the whole run.
        DontDestroyOnLoad(gameObject);

        Context = new GameContext(this);
        IInjectionBinder binder = Context.injectionBinder;

        // SDK services the views and commands are injected with that no context binds.
        binder.Bind<SoundManager>().ToSingleton();
        binder.Bind<ILocationManager>().To<LocationManager>().ToSingleton();
        binder.Bind<LocationClosedSignal>().ToSingleton();

        binder.Bind<GameMainController>().ToValue(gameObject.AddComponent<GameMainController>());
        binder.Bind<CCCharacterManager>().ToValue(new CCCharacterManager());

        // The store's products are the rows of the SDK's item and IAP configuration.
        ItemConfigModel itemConfig = binder.GetInstance<ItemConfigModel>();
        IAPConfigModel iapConfig = binder.GetInstance<IAPConfigModel>();
        foreach (StoreConfigData product in StoreData.Instance.m_ConfigData.Values)
        {
            itemConfig.AddConfig(product.GetDBItemData());
            iapConfig.AddConfig(product.GetDBIAPData());
        }

        // GameData reads and writes its saved stock through the record, so it gets it before Init.
        GameData.Instance.recordStateModel = binder.GetInstance<GameRecordStateModel>();
        // The first request of a bound value injects it; the controller then sets
        // GameMainController.Record, which the character manager reads.
        binder.GetInstance<GameMainController>();
        GameData.Instance.Init();

        binder.GetInstance<CCCharacterManager>().InitMainCharacter();

        // Counts the launches and the minutes played, which the analytics events carry.
        gameObject.AddComponent<CCBehavior>();
    }

    void Start()
    {
        GameData.Instance.CurSceneID = GameSceneID.CoverPage;
        SceneManager.LoadScene(GameData.Instance.GetSceneName(GameSceneID.CoverPage));
    }
}
