/*
 * A task with progress that also holds a class-typed Result and exposes a ResultSet event for it.
 */
using System;
namespace TabTale
{
    public interface ITask<TResult> : IProgress, ITask where TResult : class
    {
        event Action<TResult> ResultSet;
        TResult Result { get; }
    }
}
