using System;
using CyleRa.Business.Application.CyleRa.Models;

namespace CyleRa.Business.Application.Shared.Models.EventArgs
{
    public class StateChangedEventArgs : System.EventArgs
    {
        public StateContext NewState { get; }
        public StateContext OldState { get; }

        public StateChangedEventArgs(StateContext newState, StateContext oldState)
        {
            NewState = newState;
            OldState = oldState;
        }
    }

    public class AppStateEventArgs : StateChangedEventArgs
    {
        public AppState NewAppState => NewState.AppState;
        public AppState OldAppState => OldState.AppState;

        public AppStateEventArgs(StateContext newState, StateContext oldState) : base(newState, oldState) { }
    }

    public class AppFlagsEventArgs : StateChangedEventArgs
    {
        public AppFlags NewAppFlags => NewState.AppFlags;
        public AppFlags OldAppFlags => OldState.AppFlags;

        public AppFlagsEventArgs(StateContext newState, StateContext oldState) : base(newState, oldState) { }
    }

    public class UserStateEventArgs : StateChangedEventArgs
    {
        public UserState NewUserState => NewState.UserState;
        public UserState OldUserState => OldState.UserState;

        public UserStateEventArgs(StateContext newState, StateContext oldState) : base(newState, oldState) { }
    }

    public class TaskCompletionEventArgs : System.EventArgs
    {
        public ConditionalTask Task { get; }
        public DateTime StartTime { get; }
        public long ExecutionTimeInMilliseconds { get; }

        public TaskCompletionEventArgs(ConditionalTask task, DateTime startTime, long executionTimeInMilliseconds)
        {
            Task = task;
            StartTime = startTime;
            ExecutionTimeInMilliseconds = executionTimeInMilliseconds;
        }
    }
}
