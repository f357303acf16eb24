// Stand-in for ModestTree (Zenject's helper namespace): only its Assert class, so that `using ModestTree;` resolves; the game calls nothing of it.
using System;

namespace ModestTree
{
    /// <summary>Zenject's checks: each throws when its condition does not hold.</summary>
    public static class Assert
    {
        public static void That(bool condition)
        {
            if (!condition)
            {
                throw new InvalidOperationException("Assert hit!");
            }
        }

        public static void IsNotNull(object value)
        {
            if (value == null)
            {
                throw new InvalidOperationException("Assert hit! Found null pointer when value was expected");
            }
        }
    }
}
