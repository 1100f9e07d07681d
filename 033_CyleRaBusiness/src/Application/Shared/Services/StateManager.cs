/*
 * Keeps the application's state as one StateContext of app state, flags and user state, and raises
 * events when parts of it change. Each setter builds the new context from the pending state, the
 * latest one requested, and skips requests that would not change it. While deferral is on, updates
 * are queued instead of applied; once the awaited task completes, the queue is drained in order
 * and deferral turns off. Events fire only when an update is applied, compared with the state
 * applied before it.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Business.Application.Shared.Interfaces;
using System.Collections.Concurrent;
using CyleRa.Business.Application.Shared.Models;
using CyleRa.Business.Application.CyleRa.Models;
using CyleRa.Business.Application.Shared.Models.EventArgs;

namespace CyleRa.Business.Application.Shared.Services
{
    public class StateManager : IStateManager
    {
        public event EventHandler<StateChangedEventArgs>? StateChanged;
        public event EventHandler<AppStateEventArgs>? AppStateChanged;
        public event EventHandler<AppFlagsEventArgs>? AppFlagsChanged;
        public event EventHandler<UserStateEventArgs>? UserStateChanged;


        public StateContext CurrentState => _currentState;
        public AppState CurrentAppState => _currentState.AppState;
        public AppFlags CurrentAppFlags => _currentState.AppFlags;
        public UserState CurrentUserState => _currentState.UserState;


        private readonly ConcurrentQueue<Action> _deferredActions = new();
        private StateContext _currentState = StateContext.Default;
        /// <summary>
        /// _pendingState runs ahead of _currentState while changes are deferred; comparing setters
        /// against it drops duplicate requests before they are even applied.
        /// </summary>
        private StateContext _pendingState = StateContext.Default;
        private readonly object _deferLock = new();
        private bool _deferStateChanges = false;
        public StateManager()
        {
        }

        public void DeferStateChangesWhile(Task taskToAwait)
        {
            if (taskToAwait == null)
            {
                throw new ArgumentNullException(nameof(taskToAwait));
            }

            // Deferral begins immediately; ContinueWith runs the drain whether the task succeeds,
            // faults or is cancelled.
            _deferStateChanges = true;

            Task.Run(async () =>
                await taskToAwait.ContinueWith(ProcessDeferredActions).ConfigureAwait(false));
        }

        protected virtual void ProcessDeferredActions(Task task)
        {
            List<Exception>? errors = null;
            while (true)
            {
                while (_deferredActions.TryDequeue(out var action))
                {
                    try
                    {
                        action();
                    }
                    catch (Exception ex)
                    {
                        (errors ??= new List<Exception>()).Add(ex);
                    }
                }

                // The emptiness check and clearing of the flag share the lock with
                // UpdateStateContext, so an update arriving after the inner loop is either seen
                // here and drained on the next pass, or comes after the flag is cleared and is
                // applied directly.
                lock (_deferLock)
                {
                    if (_deferredActions.IsEmpty)
                    {
                        _deferStateChanges = false;
                        break;
                    }
                }
            }

            // A throwing action is recorded while the rest still run; all failures are thrown
            // together once the queue is empty.
            if (errors != null)
            {
                throw new AggregateException(errors);
            }
        }

        public void SetAppState(AppState newAppState)
        {
            if (_pendingState.AppState == newAppState)
            {
                return;
            }
            var newState = new StateContext(newAppState, _pendingState.AppFlags, _pendingState.UserState);
            UpdateStateContext(newState);
        }

        public void SetAppFlags(AppFlags newAppFlags)
        {
            if (_pendingState.AppFlags == newAppFlags)
            {
                return;
            }
            var newState = new StateContext(_pendingState.AppState, newAppFlags, _pendingState.UserState);
            UpdateStateContext(newState);
        }

        public void AddAppFlags(AppFlags newAppFlags)
        {
            // Example: with flags A|B, adding B gives (A|B)&B == B and returns without an update;
            // adding C yields A|B|C.
            if ((_pendingState.AppFlags & newAppFlags) == newAppFlags)
            {
                return;
            }
            var combinedFlags = _pendingState.AppFlags | newAppFlags;
            var newState = new StateContext(_pendingState.AppState, combinedFlags, _pendingState.UserState);
            UpdateStateContext(newState);
        }

        public void RemoveAppFlags(AppFlags appFlagsToRemove)
        {
            // Only a request sharing at least one bit with the pending flags changes anything:
            // removing C from A|B returns early, removing B leaves A.
            if ((_pendingState.AppFlags & appFlagsToRemove) == 0)
            {
                return;
            }
            var combinedFlags = _pendingState.AppFlags & ~appFlagsToRemove;
            var newState = new StateContext(_pendingState.AppState, combinedFlags, _pendingState.UserState);
            UpdateStateContext(newState);
        }

        public void SetUserState(UserState newUserState)
        {
            if (_pendingState.UserState == newUserState)
            {
                return;
            }
            var newState = new StateContext(_pendingState.AppState, _pendingState.AppFlags, newUserState);
            UpdateStateContext(newState);
        }

        private void UpdateStateContext(StateContext newState)
        {
            void UpdateState()
            {
                // Comparison is against the state applied when this runs, so each deferred update
                // reports only its own difference from the one before it.
                var previousState = _currentState;
                _currentState = newState;


                if (previousState.AppState != newState.AppState)
                {
                    AppStateChanged?.Invoke(this, new AppStateEventArgs(newState, previousState));
                }
                if (previousState.AppFlags != newState.AppFlags)
                {
                    AppFlagsChanged?.Invoke(this, new AppFlagsEventArgs(newState, previousState));
                }

                if (previousState.UserState != newState.UserState)
                {
                    UserStateChanged?.Invoke(this, new UserStateEventArgs(newState, previousState));
                }
                // StateChanged is raised last on every applied update, after the specific events
                // for whichever parts differ.
                StateChanged?.Invoke(this, new StateChangedEventArgs(newState, previousState));
            }

            lock (_deferLock)
            {
                _pendingState = newState;
                if (_deferStateChanges)
                {
                    _deferredActions.Enqueue(UpdateState);
                    return;
                }
            }
            // Applied outside the lock so event handlers run without holding it.
            UpdateState();


        }
    }
}
