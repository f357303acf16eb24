/// <summary>
/// Which of the designs of a personal shopper accessory a button holds.
/// </summary>
public enum PersonalPropIndex
{
    Index1,
    Index2,
    Index3
}
