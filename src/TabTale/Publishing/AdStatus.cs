namespace TabTale.Publishing{
/// <summary>
/// Ready is 0, so a default status reads as Ready and not Unknown.
/// </summary>
public enum AdStatus
{
        Ready,
        NotReady,
        Unknown         //state before status was determined /tested
}
}
