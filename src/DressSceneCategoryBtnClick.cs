/*
 * Signal type that carries a DressCategoryType to its listeners.
 */
using strange.extensions.signal.impl;

public class DressSceneCategoryBtnClick : Signal<DressCategoryType>
{

}
