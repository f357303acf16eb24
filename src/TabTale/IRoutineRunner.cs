/*
 * Starts a Unity coroutine from an IEnumerator and stops it by its Coroutine handle.
 */
using System.Collections;
using UnityEngine;

namespace TabTale
{
    public interface IRoutineRunner
    {
        Coroutine StartCoroutine(IEnumerator method);
        void StopCoroutine(Coroutine routine);
    }
}
