/*
 * Displays a Texture2D for a given integer level.
 */
using UnityEngine;

namespace TabTale
{
    public interface IMapImagesDisplayer
    {
        void DisplayImageForLevel(int level, Texture2D image);
    }
}
