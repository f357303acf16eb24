/// <summary>
/// The in-app products; None means no product.
/// </summary>
public enum GameProductID
{
    None,
    FullVersion,
    NoAds,
    HairSalon,
    DUDesigner,
    DUUrban,
    DUSport,
    AllItems,
    PersonalShopper,
    Contest
}
