/*
 * Receives touch begin, move and end calls, each with a Vector2 position.
 */
using UnityEngine;

namespace TabTale
{
    public interface ITouchable
    {
        void OnTouchBegin(Vector2 pos);

        void OnTouchMove(Vector2 pos);

        void OnTouchEnd(Vector2 pos);
    }
}
