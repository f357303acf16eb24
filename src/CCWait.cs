/*
 * Coroutine wait that keeps yielding until the given seconds of unscaled time pass, so
 * Time.timeScale does not affect it.
 */
using System.Collections;
using UnityEngine;

public class CCWait : IEnumerator
{
    private float m_end;

    public CCWait(float time)
    {
        m_end = Time.unscaledTime + time;
    }

    public object Current
    {
        get { return MoveNext(); }
    }

    public bool MoveNext()
    {
        return Time.unscaledTime < m_end;
    }

    public void Reset()
    {
        m_end = 0f;
    }
}
