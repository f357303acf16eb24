/*
 * Colour options: default is zero, then red through purple are one to five.
 */
namespace TabTale.Zenmenia
{

    public enum AssetColorType
    {
        Default = 0,
        Color_Red = 1,
        Color_Blue = 2,
        Color_Green = 3,
        Color_Yellow = 4,
        Color_Purple = 5,
    }
}
