/// <summary>
/// The outfit group a character is made in; None when the creator assigns none.
/// </summary>
public enum GameDressGroup
{
    None
}
