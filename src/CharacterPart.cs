/// <summary>
/// The parts of a character that a touch can land on.
/// </summary>
public enum CharacterPart
{
    Head,
    Body,
    Foot_L,
    Foot_R
}
