using System.ComponentModel;

/// <summary>
/// The kinds of dress items. The description lists the names CCEnum.Get returns for a category:
/// first the short name of the colour table and the icons, then the name of the item prefabs.
/// </summary>
public enum DressCategoryType
{
    [Description("dress,dress")]
    Dress,
    [Description("top,tops")]
    Top,
    [Description("bottom,bottoms")]
    Bottom,
    [Description("shoes,shoes")]
    Shoes,
    [Description("stocking,stockings")]
    Stocking,
    [Description("swimwear,swimwear")]
    Swimwear,
    [Description("hair,hair")]
    Hair,
    [Description("tattoo,tattoo")]
    Tattoo,
    [Description("acessory,acessory")]
    Acessory,
    [Description("earrings,earrings")]
    Earrings,
    [Description("glass,glasses")]
    Glasses,
    [Description("choker,necklace")]
    Necklace,
    [Description("bracelet,bracelet")]
    Bracelet,
    [Description("gloves,gloves")]
    Gloves,
    [Description("headdress,crown")]
    Crown
}
