/*
 * Exposes the Unity Transform of whatever implements it.
 */
using UnityEngine;

namespace TabTale
{
    public interface ITransform
    {
        Transform Transform { get; }
    }
}
