/*
 * Signal carrying the dress item that every colour button is initialised with.
 */
using strange.extensions.signal.impl;

public class DressColorInitSignal : Signal<CCDressItemData>
{

}
