/*
 * Immutable pairing of an executable task with the state condition that decides when it runs; the
 * constructor rejects a null for either part.
 */
namespace CyleRa.Business.Application.Shared.Models
{
    public sealed class ConditionalTask
    {
        public ExecutableTask Task { get; }
        public StateCondition Condition { get; }

        public ConditionalTask(ExecutableTask task,  StateCondition condition)
        {
            Task = task ?? throw new System.ArgumentNullException(nameof(task));
            Condition = condition ?? throw new System.ArgumentNullException(nameof(condition));
        }

    }
}
