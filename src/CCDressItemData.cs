using UnityEngine;

/// <summary>
/// One dress item: the boutique it belongs to, its category, its index (from 1) and its colour
/// slot (from 1).
/// </summary>
public class CCDressItemData
{
    public DressSceneType scene { get; set; }
    public DressCategoryType category { get; set; }
    public int itemIndex { get; set; }
    public int colorIndex { get; set; }
    public Color hairColor { get; set; }

    public CCDressItemData(DressSceneType pScene, DressCategoryType pCategory, int pItemIndex, int pColorIndex)
    {
        scene = pScene;
        category = pCategory;
        itemIndex = pItemIndex;
        colorIndex = pColorIndex;
        hairColor = Color.white;
    }

    /// <summary>
    /// The name of the item's prefab, e.g. "dressup_tops_item_005".
    /// </summary>
    public string GetDressItemName()
    {
        return string.Format("dressup_{0}_item_{1:D3}", CCEnum.Get(category, 1), itemIndex);
    }

    /// <summary>
    /// The path of the item's icon prefab.
    /// </summary>
    public string GetDressIconPath()
    {
        return "dress_icon/" + scene + "/" + GetDressItemName();
    }
}
