/// <summary>
/// Which store a purchase was made in: the main store, or the mini store opened for items or from
/// a locked scene (activity).
/// </summary>
public enum CCStoreType
{
    Main,
    ItemMini,
    ActivityMini
}
