/*
 * Exposes a read-only float Progress value.
 */
namespace TabTale
{
    public interface IProgress
    {
        float Progress { get; }
    }
}
