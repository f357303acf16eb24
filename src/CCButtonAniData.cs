using UnityEngine;


/// <summary>
/// CCButton的动画播放相关的数据存储
/// </summary>
public class CCButtonAniData
{
    //角色动画
    public CCAnimationData charactor_data;

    /// <summary>
    /// Name of the item that this animation data belongs to.
    /// </summary>
    public string itemName;
}
