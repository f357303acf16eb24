/*
 * A second argument-free Signal; its own type keeps its listeners apart.
 */
namespace TabTale
{
    using strange.extensions.signal.impl;

    public class MoreAppsOpenSignal : Signal
    {
    }
}
