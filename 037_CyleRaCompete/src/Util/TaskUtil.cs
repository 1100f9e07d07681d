using System.Threading.Tasks;

namespace CyleRa.Compete.Util
{
    public static class TaskUtil
    {
        /// <summary>
        /// True for a task that ran to completion: not faulted, not cancelled, not still running.
        /// </summary>
        public static bool Success(Task task)
        {
            return task != null && task.Status == TaskStatus.RanToCompletion;
        }
    }
}
