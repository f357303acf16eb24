/*
 * A payload-free Signal subtype; its dispatch passes listeners no arguments.
 */
namespace TabTale
{
    using strange.extensions.signal.impl;

    public class MoreAppsClosedSignal : Signal
    {
    }
}
