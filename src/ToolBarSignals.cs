/*
 * StrangeIoC signals: one carries a button ID, one carries an asset category with a show/hide flag
 * for the tooltip, and one announces a scene status change.
 */
using TabTale.Zenmenia;
using UnityEngine;

#region 按钮信号的信号
public class GameCommonIdButtonSignal : strange.extensions.signal.impl.Signal<GameButtonID>
{

}
#endregion

//显示Tool Tip信号
public class ShowOrHideToolTipSignal : strange.extensions.signal.impl.Signal<AssetCategoryType, bool>
{

}

//场景状态切换的通知
public class SceneStatusChangedSingal : strange.extensions.signal.impl.Signal<SceneStatus>
{

}
