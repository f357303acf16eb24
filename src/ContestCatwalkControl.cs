/*
 * Runs the catwalk round as one timed coroutine. The character walks in while tap buttons spawn
 * and walk cameras cycle, poses for a photo phase, walks out under the same buttons and cameras,
 * and poses again. She then leaves, and the next-step signal is dispatched. Each spawned button
 * raises MaxScore at once, and taps report back through the score signal to AddScore, which sums
 * Score and awards gold. InWalk, set only by the round coroutine, tells AddScore and PlayMiss
 * whether the character is walking.
 */
using UnityEngine;
using System.Collections;
using ZenmeNia;
using System.Collections.Generic;
using System;
using TabTale;
using TabTale.Zenmenia;

/// <summary>
/// Carries one tap's score; ContestCatwalkControl handles it in AddScore, where 0 means a miss.
/// </summary>
public class TShowSendScoreSignal : strange.extensions.signal.impl.Signal<int>
{

}

public class ContestCatwalkControl : GameView
{

    [Inject]
    public CCCharacterManager m_CharacterManager { get; set; }
    [SerializeField]
    private Transform m_GoldTrans;
    [Inject]
    public GameData m_GameData { get; set; }
    [SerializeField]
    private ContestCharacterControl m_CharacterControl;
    [SerializeField]
    private ContestCameraFollow m_CameraFollow;
    [Inject]
    public TShowSendScoreSignal m_SendScoreSignal { get; set; }
    [Inject]
    public GoldAddSignal m_GoldAddSingal { get; set; }
    [Inject]
    public ContestNextStepSingal m_NextStepSingal { get; set; }
    [Inject]
    public TShowCameraEffectSignal mCameraEffectSignal { get; set; }
    [SerializeField]
    private ContestCatwalkCamera m_CameraControl;

    [SerializeField]
    GameObject m_ShootEffect;

    [SerializeField]
    ContestCameraControl m_Camera_Enter;
    [SerializeField]
    ContestCameraControl m_Camera_Shoot;

    protected override void AddListeners()
    {
        base.AddListeners();
        m_SendScoreSignal.AddListener(AddScore);
        mCameraEffectSignal.AddListener(PlayShootEffct);
    }

    protected override void RemoveListeners()
    {
        base.RemoveListeners();
        m_SendScoreSignal.RemoveListener(AddScore);
        mCameraEffectSignal.RemoveListener(PlayShootEffct);
    }


    Coroutine m_WalkCoroutine;
    Coroutine m_WalkButtonCoroutine;

    /// <summary>
    /// The sum of the round's tap scores, and the most its targets could give: 80 for a single or
    /// photo target, 50 for each of a double button's two.
    /// </summary>
    public int Score { get; private set; }
    public int MaxScore { get; private set; }

    /// <summary>
    /// The object is activated first because Unity will not start a coroutine on an inactive
    /// GameObject.
    /// </summary>
    public void Play()
    {
        gameObject.SetActive(true);
        StartCoroutine(CoroutinePlay());
    }

    bool InWalk = false;
    IEnumerator CoroutinePlay()
    {
        yield return new WaitForSeconds(0.5f);
        //#start
        InWalk = true;
        // Buttons and walk cameras run in parallel while this coroutine waits on the move-in; both
        // are stopped by their handles once it ends.
        m_WalkButtonCoroutine = StartCoroutine(ShowWalkButton());
        m_WalkCoroutine = StartCoroutine(m_CameraControl.PlayWalk());
        m_CameraFollow.Play();
        yield return m_CharacterControl.CatWalkMoveIn();
        // InWalk drops only after spawning stops, so a zero score from a button still on screen no
        // longer triggers a miss animation.
        StopCoroutine(m_WalkButtonCoroutine);
        InWalk = false;
        StopCoroutine(m_WalkCoroutine);
        m_CameraControl.Stop();
        //#camera effect
        m_Camera_Shoot.PlayAnimation();
        yield return new WaitForSeconds(1.0f);
        PlayShootPose();
        yield return StartCoroutine(ShowCameraButton());
        m_Camera_Shoot.Stop();
        //#left
        InWalk = true;
        // PlayShootPose swapped in the pose animation data, so the walk data is restored before
        // walking out.
        ResetAniamtionData();
        m_WalkButtonCoroutine = StartCoroutine(ShowWalkButton());
        m_WalkCoroutine = StartCoroutine(m_CameraControl.PlayWalk());
        yield return m_CharacterControl.CatWalkMoveOut();
        m_CameraFollow.Stop();
        StopCoroutine(m_WalkButtonCoroutine);
        InWalk = false;
        // The walk cameras keep cycling for 0.3 seconds after the follow camera has been released.
        yield return new WaitForSeconds(0.3f);
        StopCoroutine(m_WalkCoroutine);
        m_CameraControl.Stop();
        //#camera effect
        m_Camera_Shoot.PlayAnimation();
        yield return new WaitForSeconds(1.0f);
        PlayShootPose();
        yield return StartCoroutine(ShowCameraButton());
        m_Camera_Shoot.Stop();
        //#close
        yield return m_CharacterControl.CatWalkMoveEnd();
        yield return new WaitForSeconds(0.5f);
        m_CameraControl.Stop();
        m_NextStepSingal.Dispatch();
    }

    /// <summary>
    /// Spawns tap buttons until stopped. A single button comes after 2 seconds, and a double button
    /// follows 1.5 seconds later only when the touch guide is enabled. After that comes an endless
    /// random mix, with 1.5 or 2.5 seconds between spawns.
    /// </summary>
    IEnumerator ShowWalkButton()
    {
        yield return new WaitForSeconds(2.0f);
        var _OneButton = CCLoad.Load<DanceSceneButton>("Catwalk_Button_One", transform);
        MaxScore += 80;
        _OneButton.SetButtonPosition(ContestData.Instance.GetOneButtonData(), m_GoldTrans.position);
        if (GameMainController.Record.GetGuideEnable("Catwalk_Guide_Touch"))
        {
            _OneButton.AddGuide();
        }
        yield return new WaitForSeconds(1.5f);
        if (GameMainController.Record.GetGuideEnable("Catwalk_Guide_Touch"))
        {
            var _TwoButton = CCLoad.Load<DanceSceneDoubleButton>("Catwalk_Button_Double", transform);
            MaxScore += 100;
            _TwoButton.setButtonPosition(ContestData.Instance.GetDoubleButtonData(), m_GoldTrans.position);
            _TwoButton.AddGuide();
            yield return new WaitForSeconds(1.0f);
        }
        while (true)
        {
            // Unity's integer Random.Range excludes its upper bound, so this yields 0 or 1, an
            // even split between single and double buttons.
            int _ButtonType = UnityEngine.Random.Range(0, 2);
            if (_ButtonType == 0)
            {
                var _Button = CCLoad.Load<DanceSceneButton>("Catwalk_Button_One", transform);
                MaxScore += 80;
                _Button.SetButtonPosition(ContestData.Instance.GetOneButtonData(), m_GoldTrans.position);
            }
            else
            {
                var _Button = CCLoad.Load<DanceSceneDoubleButton>("Catwalk_Button_Double", transform);
                MaxScore += 100;
                _Button.setButtonPosition(ContestData.Instance.GetDoubleButtonData(), m_GoldTrans.position);
            }
            yield return new WaitForSeconds(CCRandom.Bool ? 1.5f : 2.5f);
        }
    }

    /// <summary>
    /// Spawns a photo button every 3 seconds until 9 seconds have been counted: _time is 0, 3 and 6
    /// at the three spawns, so MaxScore rises by 240 and the coroutine ends after the third
    /// 3-second wait.
    /// </summary>
    IEnumerator ShowCameraButton()
    {
        float _waitTime = 9.0f;
        float _time = 0;
        while (true)
        {
            if (_time >= _waitTime)
            {
                break;
            }
            var _Button = CCLoad.Load<DanceSceneCameraButton>("Catwalk_Button_Photo", transform);
            MaxScore += 80;
            _Button.SetButtonPosition(ContestData.Instance.GetOneButtonData(), m_GoldTrans.position);
            float _cur = 3.0f;
            _time += _cur;
            yield return new WaitForSeconds(_cur);
        }
    }


    /// <summary>
    /// Every score is summed, zero included; gold follows the score, 8 for 80, 4 for 70 and 2 for
    /// any other nonzero score, such as a double button's 50.
    /// </summary>
    private void AddScore(int _Score)
    {
        Score += _Score;
        if (_Score == 0)
        {
            // Misses outside the walk phases, as in the photo phase, add nothing and play no
            // animation.
            if (InWalk)
            {
                StartCoroutine(PlayMiss());
            }
            return;
        }
        int _AddGold = 2;
        if (_Score == 80)
        {
            _AddGold = 8;
        }
        else if (_Score == 70)
        {
            _AddGold = 4;
        }
        m_GoldAddSingal.Dispatch(_AddGold);
    }
    private bool InPlayFail = false;
    /// <summary>
    /// Plays one of the two miss clips at random and blocks overlapping misses with InPlayFail for
    /// the clip's length. Afterwards it returns to the walk clip only if the character is still
    /// walking, so a miss that outlasts a walk phase leaves the next pose alone.
    /// </summary>
    private IEnumerator PlayMiss()
    {
        if (InPlayFail)
        {
            yield break;
        }
        bool _Fail_01 = CCRandom.Bool;
        CCAnimationData _data;
        if (_Fail_01)
        {
            _data = m_GameData.CA_Contest_Walk_Miss_01;
        }
        else {
            _data = m_GameData.CA_Contest_Walk_Miss_02;
        }
        m_CharacterManager.MainCharacter.Animation.PlayAnimation(_data);
        InPlayFail = true;
        float _length = CCTool.GetAnimLength(m_CharacterManager.MainCharacter.gameObject, _data.AnimName);
        yield return new WaitForSeconds(_length);
        InPlayFail = false;
        if (InWalk)
        {
            m_CharacterManager.MainCharacter.Animation.PlayAnimation(m_GameData.CA_Walk);
        }
    }

    void PlayShootPose()
    {
        m_CharacterManager.MainCharacter.Animation.SetAnimationData(new CSAnimationData());
        m_CharacterManager.MainCharacter.Animation.SwitchAnimation();
    }

    private void ResetAniamtionData() {
        m_CharacterManager.MainCharacter.Animation.SetAnimationData(new ContestAnimationData());
    }

    /// <summary>
    /// Runs on the camera effect signal, moving the particle object to the character before playing
    /// it.
    /// </summary>
    private void PlayShootEffct() {
        
            m_ShootEffect.transform.position = m_CharacterManager.MainCharacter.transform.position;
            CCTool.PlayParticle(m_ShootEffect);     
    }

    public IEnumerator ShowCamera() {
        yield return m_Camera_Enter.Play(string.Empty);
    }

}
