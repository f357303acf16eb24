/// <summary>
/// The playable characters.
/// </summary>
public enum GameCharacterID
{
    Character_1,
    Character_2,
    Character_3,
    Character_4
}
