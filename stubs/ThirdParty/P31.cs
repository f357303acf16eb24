// Stand-in for the Prime31 plugin kit (namespace P31): only its error record, so that `using P31;` resolves; the game calls nothing of Prime31.
namespace P31
{
    /// <summary>An error reported by a Prime31 plugin.</summary>
    public class P31Error
    {
        public string message;
        public string domain;
        public int code;

        public override string ToString()
        {
            return string.Format("{0} ({1} {2})", message, domain, code);
        }
    }
}
