using System.Collections;
using UnityEngine;
using DownTown;
using TabTale;
using strange.extensions.injector;
using TabTale.Zenmenia;

public class PersonalShopperWinGuide : TabTale.GameView
{
    
    #region GameObject
    
    [Inject]
    public GameRecordStateModel m_Record
    {
        get;
        set;
    }
    
    [Inject]
    public GameMainController m_MainCtrl
    {
        get;
        set;
    }
    
    #endregion
    
    private TweenPosition m_TweenPosition;

    private bool m_FirstShow;

    protected override void AddListeners()
    {
        base.AddListeners();
        // Read once when listeners are added; the flag is persisted, so the immediate first hint
        // happens only once across sessions.
        m_FirstShow = m_Record.GetBool("personalshopper_firstShowWin");
    }

    
    void OnEnable()
    {
        // The shared touch tween is fetched and set up only on the first enable: it starts at
        // (0,70,0) with back motion off.
        if (m_TweenPosition == null) 
        {
            m_TweenPosition = GameMainController.Guide.touchTweenPosition;
            m_TweenPosition.from = new Vector3(0,70,0);
            m_TweenPosition.m_bEnableBack = false;
        }
        StartCoroutine("ShowGuide");
    }

    /// <summary>
    /// The first ever showing displays the hand at once; later showings wait 3 s. Each cycle shows
    /// the hand for 2.5 s, hides it and pauses 3 s. The loop ends only when the coroutine stops,
    /// which disabling the component or deactivating the GameObject does.
    /// </summary>
    private IEnumerator ShowGuide()
    {
        // Waits for the frame to end before reading transform.position for the hand.
        yield return new WaitForEndOfFrame();
        while(true)
        {
            if(m_FirstShow == false)
            {
                m_FirstShow = true;
                m_Record.SetData("personalshopper_firstShowWin",true);
                GameMainController.Guide.ShowHandClick(transform.position);
            }
            else
            {
                yield return new WaitForSeconds(3f);
                GameMainController.Guide.ShowHandClick(transform.position);
            }
            yield return new WaitForSeconds(2.5f);
            GameMainController.Guide.HideTouch();
            yield return new WaitForSeconds(3f);
        }
    }

    void OnDisable()
    {
        StopCoroutine("ShowGuide");
    }
}
