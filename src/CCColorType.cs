/// <summary>
/// Dress colours, in the order of the colour codes 0..8 of GameData's colour table.
/// </summary>
public enum CCColorType
{
    None,
    Red,
    Blue,
    Green,
    Yellow,
    Purple,
    Powder,
    Young,
    Orange
}
