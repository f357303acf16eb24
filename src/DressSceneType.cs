/// <summary>
/// The boutiques; Default holds the hair styles that every boutique shares.
/// </summary>
public enum DressSceneType
{
    Default,
    Summer,
    Leisure_A,
    Leisure_B,
    Nightclub,
    Designer,
    Sports
}
