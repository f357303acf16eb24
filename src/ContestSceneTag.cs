/// <summary>
/// The contest themes. Free_Style (0) may be dressed from any boutique; each other theme is
/// dressed from the boutique of the same name.
/// </summary>
public enum ContestSceneTag
{
    Free_Style,
    Summer,
    Leisure_A,
    Leisure_B,
    Nightclub,
    Designer,
    Sports
}
