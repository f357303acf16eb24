/// <summary>
/// Rules on dress categories.
/// </summary>
public static class DressCategoryExtension
{
    /// <summary>
    /// Accessories are worn beside the clothes and listed in a boutique's accessory panel.
    /// </summary>
    public static bool IsAcessory(this DressCategoryType category)
    {
        switch (category)
        {
            case DressCategoryType.Acessory:
            case DressCategoryType.Earrings:
            case DressCategoryType.Glasses:
            case DressCategoryType.Necklace:
            case DressCategoryType.Bracelet:
            case DressCategoryType.Gloves:
            case DressCategoryType.Crown:
                return true;
        }
        return false;
    }
}
