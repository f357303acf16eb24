/*
 * Two sound layers: music and main.
 */
namespace TabTale
{
    public enum SoundLayer
    {
        Music,
        Main
    }
}
