// Stand-in for the unidentified utility library behind `namespace STD` (not shipped with the game's scripts): one marker type, so that `using STD;` resolves; the game calls nothing in it.
namespace STD
{
    /// <summary>Marks that the STD namespace exists; it holds nothing the game uses.</summary>
    public static class StdLibrary
    {
        public const string Name = "STD";
    }
}
