/*
 * Declares a Strange IoC signal with no payload, dispatched without arguments.
 */
using strange.extensions.signal.impl;

public class CCPopupViewCloseSignal : Signal {}
