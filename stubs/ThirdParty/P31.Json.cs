// Stand-in for Prime31's JSON parser (namespace P31.Json): only its token kinds, so that `using P31.Json;` resolves; the game parses JSON with LitJson.
namespace P31.Json
{
    /// <summary>The kinds of token the Prime31 JSON parser reads.</summary>
    public enum JsonToken
    {
        None,
        CurlyOpen,
        CurlyClose,
        SquaredOpen,
        SquaredClose,
        Colon,
        Comma,
        String,
        Number,
        True,
        False,
        Null
    }
}
