/*
 * A Unity game view that acts as a static singleton once Start runs and tracks session statistics.
 * Start stores the instance, starts a coroutine that adds one to the injected record's
 * DurationTime every 60 seconds, and reads, increments and writes back the persisted launch count.
 * GameDuration reads through Instance, so it needs Start to have run first. SetSceneState stores
 * the two static scene strings.
 */
using UnityEngine;
using System.Collections;
using TabTale.Zenmenia;
using TabTale;
using strange.extensions.context.api;
using strange.extensions.injector.api;

/// <summary>
/// Tallenor behavior.
/// 游戏统一的管理类
/// </summary>
public class CCBehavior : GameView
{
    private static CCBehavior _this;
    public static CCBehavior Instance
    {
        get
        {
            return _this;
        }
    }

    [Inject]
    public GameRecordStateModel m_record
    { 
        get; 
        set; 
    }


    //游玩时间
    public static int GameDuration
    {
        get
        {
            // Instance stays null until some instance's Start assigns _this, so reading this
            // earlier fails.
            return Instance.m_record.DurationTime;
        }
    }

    //第几次打开游戏
    private static int m_GameLuanchTimes = 0;
    public static int SessionNumber
    {
        get { return m_GameLuanchTimes; }
    }

    private static int m_DoneNumber = 0;
    public static int DoneNumber
    {
        get { return m_DoneNumber; }
    }

    public static void AddDoneNumber()
    {
        m_DoneNumber++;
        // This is the same key InitLuanchTimes reads at startup, so the count carries over between
        // launches.
        GameMainController.Record.SetData("UB_DoneNumber", m_DoneNumber);
    }


	// Use this for initialization
	protected override void Start ()
    {
        base.Start();

        _this = this;

        StartCoroutine(RecodeDuration());

        InitLuanchTimes();
	}

    IEnumerator RecodeDuration()
    {
        while (true)
        {
            // One tick per 60 seconds of scaled time, so DurationTime counts whole minutes of
            // play.
            yield return new WaitForSeconds(60);
            m_record.DurationTime++;
        }
    }

    void InitLuanchTimes()
    {
        m_GameLuanchTimes  = m_record.GetInt("GameLuanchTimes");
        // For example, a stored 3 becomes 4 and is written back, so SessionNumber includes the
        // current launch.
        m_GameLuanchTimes++;
        m_record.SetData("GameLuanchTimes", m_GameLuanchTimes);
        m_DoneNumber = m_record.GetInt("UB_DoneNumber");
    }


    public static string m_SceneStateName = string.Empty;
    public static string m_SceneEnterEvent = string.Empty;
    public static void SetSceneState(string _event, string sceneName)
    {
        m_SceneEnterEvent = _event;
        m_SceneStateName = sceneName;
    }

}
