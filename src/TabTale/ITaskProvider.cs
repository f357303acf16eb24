/*
 * Supplies the tasks it contributes to a given TaskQueue.
 */
using System.Collections.Generic;

namespace TabTale
{
    public interface ITaskProvider
    {
        IEnumerable<ITask> GetTasks(TaskQueue queue);
    }
}
