/// <summary>
/// The parts of a play item that a drag item can finish one by one.
/// </summary>
public enum GameItemChildID
{
    None
}
