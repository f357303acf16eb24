/*
 * Signal whose bool the colour bar reads as show (true) or hide (false).
 */
using strange.extensions.signal.impl;

public class DressColorBarShowSignal : Signal<bool>
{

}
