/*
 * Looks up a UnityEngine.Object resource by name, with an optional cascading flag.
 */
using UnityEngine;

namespace TabTale
{
    public interface IResourceLibrary
    {
        T GetResource<T>(string name) where T : UnityEngine.Object;

        T GetResource<T>(string name, bool isCascading) where T : UnityEngine.Object;


    }
}
