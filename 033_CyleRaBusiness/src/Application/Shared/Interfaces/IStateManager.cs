using System;
using System.Threading.Tasks;
using CyleRa.Business.Application.CyleRa.Models;
using CyleRa.Business.Application.Shared.Models;
using CyleRa.Business.Application.Shared.Models.EventArgs;

namespace CyleRa.Business.Application.Shared.Interfaces
{
    public interface IStateManager
    {
        event EventHandler<StateChangedEventArgs> StateChanged;
        event EventHandler<AppStateEventArgs> AppStateChanged;
        event EventHandler<AppFlagsEventArgs> AppFlagsChanged;
        event EventHandler<UserStateEventArgs> UserStateChanged;

        StateContext CurrentState { get; }
        AppState CurrentAppState { get; }
        AppFlags CurrentAppFlags { get; }
        UserState CurrentUserState { get; }

        void DeferStateChangesWhile(Task taskToAwait);
        void SetAppState(AppState newAppState);
        void SetAppFlags(AppFlags newAppFlags);
        void AddAppFlags(AppFlags newAppFlags);
        void RemoveAppFlags(AppFlags appFlagsToRemove);
        void SetUserState(UserState newUserState);
    }

    public interface IStateCoordinator
    {
        EventHandler<TaskCompletionEventArgs> OnTaskCompleted { get; set; }

        void RunOnceWhen(Func<Task> taskFunc, Action<StateCondition.Builder> configure, string taskName = null);
        Task RunOnceWhenAsync(Func<Task> taskFunc, Action<StateCondition.Builder> configure, string taskName = null);
        void RunOnceWhen(Action action, Action<StateCondition.Builder> configure, string taskName = null);
        Task RunOnceWhenAsync(Action action, Action<StateCondition.Builder> configure, string taskName = null);
        void RunAnytimeWhen(Func<Task> taskFunc, Action<StateCondition.Builder> configure, string taskName = null);
        Task RunAnytimeWhenAsync(Func<Task> taskFunc, Action<StateCondition.Builder> configure, string taskName = null);
        void RunAnytimeWhen(Action action, Action<StateCondition.Builder> configure, string taskName = null);
        Task RunAnytimeWhenAsync(Action action, Action<StateCondition.Builder> configure, string taskName = null);
    }
}
