/*
 * Builds a ConditionalTask from either an async delegate or a plain action by wrapping it in an
 * ExecutableTask and pairing it with the condition; a null delegate or condition makes those
 * constructors throw ArgumentNullException.
 */
using System;
using System.Threading.Tasks;

namespace CyleRa.Business.Application.Shared.Models
{
    public static class ConditionalTaskFactory
    {
        public static ConditionalTask Create(Func<Task> taskFunc, StateCondition condition, string taskName = null)
        {
            var executableTask = new ExecutableTask(taskFunc, taskName);
            return new ConditionalTask(executableTask, condition);
        }

        public static ConditionalTask Create(Action action, StateCondition condition, string taskName = null)
        {
            var executableTask = new ExecutableTask(action, taskName);
            return new ConditionalTask(executableTask, condition);
        }
    }
}
