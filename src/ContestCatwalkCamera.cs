/*
 * Drives the catwalk's camera shots. A start shot and a fail shot are each played once and
 * awaited, and an endless walk sequence keeps picking a random control from the walk list and
 * waits out its animation Length before picking again. Stop halts this component's coroutines and
 * the walk control chosen last.
 */
using UnityEngine;
using ZenmeNia;
using System.Collections.Generic;
using System.Collections;

public class ContestCatwalkCamera : MonoBehaviour
{

    //camera
    [SerializeField]
    ContestCameraControl m_CameraStart;
#pragma warning disable 414
    [SerializeField]
    ContestCameraControl m_CameraFail;
#pragma warning restore 414
    [SerializeField]
    List<ContestCameraControl> m_CameraWalk;
    ContestCameraControl m_CurWalkContrl;

    Coroutine m_WalkCoroutine;

    public IEnumerator PlayStart()
    {
        yield return m_CameraStart.Play(string.Empty);
    }
#pragma warning disable 414
    IEnumerator PlayFail()
    {
        yield return m_CameraFail.Play(string.Empty);
    }
#pragma warning restore 414
    int m_WalkIndex = -1;
    public IEnumerator PlayWalk()
    {
        while (true)
        {
            ContestCameraControl _control = GetWalkControl();
            _control.PlayAnimation();
            yield return new WaitForSeconds(_control.Length);
        }
    }

    ContestCameraControl GetWalkControl()
    {
        List<ContestCameraControl> _ControlTemp = new List<ContestCameraControl>(m_CameraWalk.ToArray());
        m_WalkIndex = CCRandom.Range(0, _ControlTemp.Count);
        m_CurWalkContrl = _ControlTemp[m_WalkIndex];
        return m_CurWalkContrl;
    }

    public void Stop()
    {
        StopAllCoroutines();
        // Needs PlayWalk to have chosen a control first, since m_CurWalkContrl is only set in
        // GetWalkControl.
        m_CurWalkContrl.Stop();
    }
}
