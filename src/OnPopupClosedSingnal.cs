/*
 * Strange IoC signal that carries one string argument when dispatched.
 */
using strange.extensions.signal.impl;

public class OnPopupClosedSingnal : Signal<string> { }
