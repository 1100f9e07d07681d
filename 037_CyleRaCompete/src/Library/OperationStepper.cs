using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CyleRa.Compete.Library
{
    /// <summary>
    /// A controller for synchronizing asynchronous operations.
    /// </summary>
    public class OperationStepper<StepType>
    {
        /// <summary>
        /// The steps that have been completed
        /// </summary>
        private ISet<StepType> StepCompletionSet { get; } = new HashSet<StepType>();

        /// <summary>
        /// Run the given operation if required
        /// </summary>
        /// <param name="step"></param>
        /// <param name="operation"></param>
        /// <returns></returns>
        public async Task RunStep(StepType step, Func<Task> operation)
        {
            // A step counts as completed only after its operation finishes without throwing, so a
            // failed step runs again on the next call. A null operation still marks the step
            // completed.
            if (!StepCompletionSet.Contains(step))
            {
                // Run the operation
                await (operation?.Invoke() ?? Task.CompletedTask);

                // Mark the operation as completed
                StepCompletionSet.Add(step);
            }
        }

        /// <summary>
        /// Run the operation if the step has been completed.
        /// </summary>
        /// <param name="step"></param>
        /// <param name="operation"></param>
        /// <returns></returns>
        public async Task RunStepIfCompleted(StepType step, Func<Task> operation)
        {
            // Steps never run through RunStep are skipped here.
            if (IsCompleted(step))
            {
                await operation?.Invoke();
            }
        }

        public bool IsCompleted(StepType step)
        {
            return StepCompletionSet.Contains(step);
        }

        /// <summary>
        /// Reset the stepper to its initial state. All steps will revert to being incomplete.
        /// </summary>
        public void Reset()
        {
            // Afterwards RunStep runs every step again and RunStepIfCompleted runs nothing.
            StepCompletionSet.Clear();
        }
    }
}
