/*
 * Holds tasks that should run when a StateManager's state satisfies a condition, in two lists:
 * run-once tasks, dropped after firing, and run-anytime tasks, which stay registered and fire on
 * every matching change. Registration checks the condition against the current state at once. Each
 * later StateChanged event is handled on the thread pool, where matching tasks are collected under
 * each list's mutex and run concurrently. While they run the StateManager defers further state
 * changes, applying them after the batch finishes. Each finished task, successful or not, raises
 * OnTaskCompleted with its start time and duration.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CyleRa.Business.Application.Shared.Interfaces;
using CyleRa.Business.Application.Shared.Models;
using CyleRa.Business.Application.Shared.Models.EventArgs;
using StateCondition = CyleRa.Business.Application.Shared.Models.StateCondition;

namespace CyleRa.Business.Application.Shared.Services
{
    public class StateCoordinator : IStateCoordinator, IDisposable
    {
        /// <summary>
        /// Called when a task is completed.
        /// </summary>
        public EventHandler<TaskCompletionEventArgs> OnTaskCompleted { get; set; }

        private readonly StateManager _stateManager;
        private readonly List<ConditionalTask> _runOnceTasks = new();
        private readonly List<ConditionalTask> _runAnytimeTasks = new();

        /// <summary>
        /// One Mutex per list; every acquire and release happens with no await in between, which a
        /// Mutex needs because it must be released by the thread that took it.
        /// </summary>
        private readonly Mutex _runOnceTasksMutex = new();
        private readonly Mutex _runAnytimeTasksMutex = new();

        public StateCoordinator(StateManager stateManager)
        {
            _stateManager = stateManager ?? throw new ArgumentNullException(nameof(stateManager));
            // Subscribing here makes the coordinator react to state changes from construction
            // until Dispose unsubscribes.
            RegisterStateManagerEvents();
        }

        public virtual void Dispose()
        {
            UnregisterStateManagerEvents();
        }

        #region Task Management
        public virtual void RunOnceWhen(Func<Task> taskFunc, Action<StateCondition.Builder> configure, string taskName = null)
        {
            // Fire-and-forget: registration and any immediate run happen on the thread pool, so
            // the task may not be queued yet when this returns, and exceptions from it go
            // unobserved.
            Task.Run(async () => await RunOnceWhenAsync(taskFunc, configure, taskName).ConfigureAwait(false));
        }
        public virtual async Task RunOnceWhenAsync(Func<Task> taskFunc, Action<StateCondition.Builder> configure, string taskName = null)
        {
            var conditionBuilder = new StateCondition.Builder();
            // A null configure leaves the builder untouched, so the condition is whatever an
            // unconfigured builder builds.
            configure?.Invoke(conditionBuilder);
            var stateCondition = conditionBuilder.Build();
            var conditionalTask = ConditionalTaskFactory.Create(taskFunc, stateCondition, taskName);

            await RunConditionalTaskOnce(conditionalTask);
        }

        public virtual void RunOnceWhen(Action action, Action<StateCondition.Builder> configure, string taskName = null)
        {
            Task.Run(async () => await RunOnceWhenAsync(action, configure, taskName).ConfigureAwait(false));
        }


        public virtual async Task RunOnceWhenAsync(Action action, Action<StateCondition.Builder> configure, string taskName = null)
        {
            var conditionBuilder = new StateCondition.Builder();
            configure?.Invoke(conditionBuilder);
            var stateCondition = conditionBuilder.Build();
            var conditionalTask = ConditionalTaskFactory.Create(action, stateCondition, taskName);
            await RunConditionalTaskOnce(conditionalTask);

        }

        protected virtual async Task RunConditionalTaskOnce(ConditionalTask conditionalTask)
        {
            // If the condition already holds for the current state, the task runs now and is never
            // queued; otherwise it waits in the run-once list for a state change that satisfies
            // it.
            if (TaskShouldExecute(conditionalTask))
            {
                await ExecuteTaskAsync(conditionalTask);
            }
            else
            {
                _runOnceTasksMutex.WaitOne();
                try
                {
                    _runOnceTasks.Add(conditionalTask);
                }
                finally
                {
                    _runOnceTasksMutex.ReleaseMutex();
                }
            }
        }

        public  virtual void RunAnytimeWhen(Func<Task> taskFunc, Action<StateCondition.Builder> configure, string taskName = null)
        {
            Task.Run(async () => await RunAnytimeWhenAsync(taskFunc, configure, taskName).ConfigureAwait(false));
        }

        public virtual async Task RunAnytimeWhenAsync(Func<Task> taskFunc, Action<StateCondition.Builder> configure, string taskName = null)
        {
            var conditionBuilder = new StateCondition.Builder();
            // Unlike the run-once variants, configure is invoked without a null check, so it must
            // not be null here.
            configure.Invoke(conditionBuilder);
            var stateCondition = conditionBuilder.Build();
            
            var conditionalTask = ConditionalTaskFactory.Create(taskFunc, stateCondition, taskName);
            await RunConditionalTaskAnytime(conditionalTask);

        }

        public virtual void RunAnytimeWhen(Action action, Action<StateCondition.Builder> configure, string taskName = null)
        {
            Task.Run(async () => await RunAnytimeWhenAsync(action, configure, taskName).ConfigureAwait(false));
        }

        public virtual async Task RunAnytimeWhenAsync(Action action, Action<StateCondition.Builder> configure, string taskName = null)
        {
            var conditionBuilder = new StateCondition.Builder();
            configure.Invoke(conditionBuilder);
            var stateCondition = conditionBuilder.Build();
            var conditionalTask = ConditionalTaskFactory.Create(action, stateCondition, taskName);
            await RunConditionalTaskAnytime(conditionalTask);

        }
        /// <summary>
        /// The task is added before the immediate check, so it stays registered for later state
        /// changes whether or not it runs now; nothing in this class removes it.
        /// </summary>
        protected virtual async Task RunConditionalTaskAnytime(ConditionalTask conditionalTask)
        {
            _runAnytimeTasksMutex.WaitOne();
            try
            {
                _runAnytimeTasks.Add(conditionalTask);
            }
            finally
            {
                _runAnytimeTasksMutex.ReleaseMutex();
            }
            if (TaskShouldExecute(conditionalTask))
            {
                await ExecuteTaskAsync(conditionalTask);
            }
        }
        #endregion

        #region State Management
        protected virtual async Task ProcessConditionalTasksAsync(StateEvaluationContext context)
        {
            List<ConditionalTask> tasksThatShouldRunOnce;

            _runOnceTasksMutex.WaitOne();
            try
            {
                // Matches are removed within the same lock hold that selected them, so a
                // concurrent state change cannot pick the same run-once task again; run-anytime
                // tasks below are only selected.
                tasksThatShouldRunOnce = _runOnceTasks.Where(t => TaskShouldExecute(t, context)).ToList();
                tasksThatShouldRunOnce.ForEach(t => _runOnceTasks.Remove(t));
            }
            finally
            {
                _runOnceTasksMutex.ReleaseMutex();
            }

            List<ConditionalTask> tasksThatShouldRunAnytime;
            _runAnytimeTasksMutex.WaitOne();
            try
            {
                tasksThatShouldRunAnytime = _runAnytimeTasks.Where(t => TaskShouldExecute(t, context)).ToList();
            }
            finally
            {
                _runAnytimeTasksMutex.ReleaseMutex();
            }

            var tasksToExecute = tasksThatShouldRunOnce.Concat(tasksThatShouldRunAnytime).ToList();
            var tasksExecutionResult = ExecuteTasksAsync(tasksToExecute);
            // The started batch is handed to the StateManager, which queues state changes
            // requested until the batch completes and applies them afterwards, so CurrentState
            // stays unchanged while the tasks run.
            _stateManager.DeferStateChangesWhile(tasksExecutionResult);
            await tasksExecutionResult;

        }

        protected virtual bool TaskShouldExecute(ConditionalTask task)
        {
            // With no state change at hand, the context carries null as the previous state.
            var context = new StateEvaluationContext(_stateManager.CurrentState, null);
            return TaskShouldExecute(task, context);
        }

        protected virtual bool TaskShouldExecute(ConditionalTask task, StateEvaluationContext context)
        {
            return task.Condition.Evaluate(context);
        }
        #endregion

        #region Task Execution
        protected virtual async Task ExecuteTasksAsync(List<ConditionalTask> tasks)
        {
            if (tasks == null) throw new ArgumentNullException(nameof(tasks));
            // All tasks start together and this completes when the last one does; TryExecuteAsync
            // has already turned failures into false.
            await Task.WhenAll(tasks.Select(ExecuteTaskAsync));

        }

        protected virtual async Task ExecuteTaskAsync(ConditionalTask task)
        {
            if (task == null)
            {
                throw new ArgumentNullException(nameof(task));
            }

            var stopwatch = Stopwatch.StartNew();
            // The success flag is discarded, so OnTaskCompleted fires for failed tasks too.
            await task.Task.TryExecuteAsync();
            stopwatch.Stop();

            // The start time is derived backwards: with 250 ms elapsed, it is the current local
            // time minus 250 ms.
            OnTaskCompleted?.Invoke(this, new TaskCompletionEventArgs(task,
                DateTime.Now - stopwatch.Elapsed, stopwatch.ElapsedMilliseconds));
        }
        #endregion

        #region Event Handling
        protected virtual void RegisterStateManagerEvents()
        {
            _stateManager.StateChanged += OnStateChanged;
        }

        protected virtual void UnregisterStateManagerEvents()
        {
            _stateManager.StateChanged -= OnStateChanged;
        }

        protected virtual void OnStateChanged(object sender, StateChangedEventArgs e)
        {
            var evaluationContext = new StateEvaluationContext(e.NewState, e.OldState);
            // Processing is offloaded so the thread raising StateChanged, which may be the
            // StateManager draining its deferred queue, returns at once instead of waiting for the
            // tasks.
            Task.Run(async () => await ProcessConditionalTasksAsync(evaluationContext).ConfigureAwait(false));
        }
        #endregion
    }
}
