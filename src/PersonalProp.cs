/// <summary>
/// The accessories of the personal shopper, in the order of their animations personal_prop_01 to
/// personal_prop_05.
/// </summary>
public enum PersonalProp
{
    Wing,
    Glass,
    Bag,
    Dog,
    HeadSet
}
