/// <summary>
/// The texts shown to the player, by key. The game ships no table of translations, so a key is
/// shown as it is.
/// </summary>
public static class GameLocalization
{
    public static string Get(string key)
    {
        return key;
    }
}
