/*
 * Forwards state-manager and state-coordinator events to the analytics service as named log
 * events. SubscribeEvents attaches the four handlers through the coordinator resolved from
 * Locator. UnSubscribeEvents, also run by Dispose, detaches them again, so calls should be paired:
 * subscribing twice attaches each handler twice and doubles the reported events. Each handler
 * builds a LogAnalyticsEvent with its builder and hands it to ReportEvent. The handlers and
 * ReportEvent swallow every exception, so analytics problems never reach the code raising the
 * event.
 */
using System;
using System.Linq;
using CyleRa.Business.Application.CyleRa.Models;
using CyleRa.Business.Events;
using CyleRa.Business.Service;

namespace CyleRa.Business.Application.CyleRa.Services
{
    public class AppStateLogger : Interfaces.IAppStateLogger, IDisposable
    {
        #region Constants

        /// <summary>
        /// Fires when <see cref="Application.Shared.Interfaces.IStateManager.AppFlagsChanged"/> fires.
        /// Corresponds to <see cref="Application.Shared.Interfaces.IStateManager.AppFlagsChanged"/> sender and <see cref="Application.Shared.Models.EventArgs.AppFlagsEventArgs"/> event args.
        /// </summary>
        public const string AppFlagsChangedEvent = "app_event_flags_changed";

        /// <summary>
        /// Fires when <see cref="Application.Shared.Interfaces.IStateManager.AppStateChanged"/> fires.
        /// Corresponds to <see cref="Application.Shared.Interfaces.IStateManager.AppStateChanged"/> sender and <see cref="Application.Shared.Models.EventArgs.AppStateEventArgs"/> event args.
        /// </summary>
        public const string AppStateChangedEvent = "app_event_state_changed";

        /// <summary>
        /// Fires when <see cref="Application.Shared.Interfaces.IStateManager.UserStateChanged"/> fires.
        /// Corresponds to <see cref="Application.Shared.Interfaces.IStateManager.UserStateChanged"/> sender and <see cref="Application.Shared.Models.EventArgs.UserStateEventArgs"/> event args.
        /// </summary>
        public const string AppUserStateChangedEvent = "app_event_user_state_changed";

        /// <summary>
        /// Fires when <see cref="Application.Shared.Interfaces.IStateCoordinator.OnTaskCompleted"/> fires.
        /// Corresponds to <see cref="Application.Shared.Interfaces.IStateCoordinator.OnTaskCompleted"/> sender and <see cref="Application.Shared.Models.EventArgs.TaskCompletionEventArgs"/> event args.
        /// </summary>
        public const string CoordinatorTaskCompletedEvent = "app_event_coordinator_task_completed";

        /// <summary>
        /// Parameter keys put on the analytics events built by the handlers below.
        /// </summary>
        public const string NewAppStateParameter             = "NewAppState";
        public const string NewUserStateParameter            = "NewUserState";
        public const string OldAppStateParameter             = "OldAppState";
        public const string OldUserStateParameter            = "OldUserState";
        public const string TaskNameParameter                = "TaskName";
        public const string StartTimeParameter               = "StartTime";
        public const string ExecutionTimeMsParameter         = "ExecutionTimeMs";
        #endregion

        #region Ctors

        /// <summary>
        /// No dependencies are taken here; services are resolved from Locator each time they are
        /// used.
        /// </summary>
        public AppStateLogger() { }

        #endregion

        #region Interface Props
        /// <summary>
        /// Throws when no analytics service is registered; ReportEvent swallows that exception, so
        /// the event is just dropped.
        /// </summary>
        protected IAnalyticsService       AnalyticsService       => Locator.Get<IAnalyticsService>() ?? throw new ArgumentNullException(nameof(IAnalyticsService));
        /// <summary>
        /// Because this getter throws when unresolved, SubscribeEvents and UnSubscribeEvents throw
        /// rather than skip when no coordinator is registered. Their null checks only cover a
        /// missing StateManager or StateCoordinator.
        /// </summary>
        protected Interfaces.IAppStateCoordinator AppStateCoordinator => Locator.Get<Interfaces.IAppStateCoordinator>() ?? throw new ArgumentNullException(nameof(Interfaces.IAppStateCoordinator));
        #endregion

        #region Interface Methods
        public virtual void SubscribeEvents()
        {
            if (AppStateCoordinator?.StateManager != null)
            {
                // C# events keep duplicate delegates, so repeated calls here register the same
                // handler more than once.
                AppStateCoordinator.StateManager.AppFlagsChanged += StateManager_OnAppFlagsChanged;
                AppStateCoordinator.StateManager.AppStateChanged += StateManager_OnAppStateChanged;
                AppStateCoordinator.StateManager.UserStateChanged += StateManager_OnUserStateChanged;
            }

            if (AppStateCoordinator?.StateCoordinator != null)
            {
                AppStateCoordinator.StateCoordinator.OnTaskCompleted += StateCoordinator_OnTaskCompleted;
            }
        }

        public virtual void UnSubscribeEvents()
        {
            if (AppStateCoordinator?.StateManager != null)
            {
                // Removing a handler that was never added does nothing, so unsubscribing without a
                // prior subscribe is harmless.
                AppStateCoordinator.StateManager.AppFlagsChanged -= StateManager_OnAppFlagsChanged;
                AppStateCoordinator.StateManager.AppStateChanged -= StateManager_OnAppStateChanged;
                AppStateCoordinator.StateManager.UserStateChanged -= StateManager_OnUserStateChanged;
            }

            if (AppStateCoordinator?.StateCoordinator != null)
            {
                AppStateCoordinator.StateCoordinator.OnTaskCompleted -= StateCoordinator_OnTaskCompleted;
            }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Sends analytics event via log analytics service.
        /// </summary>
        protected virtual void ReportEvent(AnalyticsEvent analyticsEvent)
        {
            // Any failure in reporting, including the missing-service exception from the getter,
            // is discarded.
            try { AnalyticsService.ReportEvent(analyticsEvent); } catch (Exception) { }
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Listens to <see cref="Application.Shared.Interfaces.IStateManager.AppFlagsChanged"/> events
        /// and logs <see cref="AppFlagsChangedEvent"/> <see cref="Events.LogAnalyticsEvent"/>.
        /// </summary>
        protected virtual void StateManager_OnAppFlagsChanged(
            object sender,
            Application.Shared.Models.EventArgs.AppFlagsEventArgs e)
        {
            try
            {
                // The builder is kept in a variable because flag parameters are added to it in a
                // loop before Build.
                var logAnalyticsEvent = new LogAnalyticsEvent
                                       .Builder(eventKey: AppFlagsChangedEvent);

                // For a flags enum with members A, B and C and NewAppFlags of A|C, the map is
                // {A:true, B:false, C:true}, and only A and C are put. A member with value 0
                // always tests as set, so it is always logged.
                EnumToDictionary(e.NewAppFlags)
                  .Where(pair => pair.Value) // Only log active app flags - this is to limit max flag parameters logged.
                  .ToList().ForEach(pair => logAnalyticsEvent.Put(key: pair.Key,
                                                         value: pair.Value));

                var analyticsEvent = logAnalyticsEvent.Build();
                ReportEvent(analyticsEvent);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Listens to <see cref="Application.Shared.Interfaces.IStateManager.AppStateChanged"/> events
        /// and logs <see cref="AppStateChangedEvent"/> <see cref="Events.LogAnalyticsEvent"/>.
        /// </summary>
        protected virtual void StateManager_OnAppStateChanged(
            object sender,
            Application.Shared.Models.EventArgs.AppStateEventArgs e)
        {
            try
            {
                // GetEnumName gives null for a value that matches no single named member, such as
                // a combination of flags.
                var analyticsEvent = new LogAnalyticsEvent
                                    .Builder(eventKey: AppStateChangedEvent)
                                    .Put(key: NewAppStateParameter, value: GetEnumName(e.NewAppState))
                                    .Put(key: OldAppStateParameter, value: GetEnumName(e.OldAppState))
                                    .Build();

                ReportEvent(analyticsEvent);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Listens to <see cref="Application.Shared.Interfaces.IStateManager.UserStateChanged"/> events
        /// and logs <see cref="AppUserStateChangedEvent"/> <see cref="Events.LogAnalyticsEvent"/>.
        /// </summary>
        protected virtual void StateManager_OnUserStateChanged(
            object sender,
            Application.Shared.Models.EventArgs.UserStateEventArgs e)
        {
            try
            {
                var analyticsEvent = new LogAnalyticsEvent
                                    .Builder(eventKey: AppUserStateChangedEvent)
                                    .Put(key: NewUserStateParameter, value: GetEnumName(e.NewUserState))
                                    .Put(key: OldUserStateParameter, value: GetEnumName(e.OldUserState))
                                    .Build();

                ReportEvent(analyticsEvent);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Listens to <see cref="Application.Shared.Interfaces.IStateCoordinator.OnTaskCompleted"/> events
        /// and logs <see cref="CoordinatorTaskCompletedEvent"/> <see cref="Events.LogAnalyticsEvent"/>.
        /// </summary>
        protected virtual void StateCoordinator_OnTaskCompleted(
            object sender,
            Application.Shared.Models.EventArgs.TaskCompletionEventArgs e)
        {
            try
            {
                // A missing args object, task or task name ends the handler without reporting
                // anything.
                var taskName = e?.Task?.Task?.TaskName;
                if (string.IsNullOrWhiteSpace(taskName))
                {
                    return;
                }

                // The format text after the colon begins with a space, so a date-time StartTime is
                // written with a leading space. No culture is passed, so '/' and ':' come from the
                // current culture's separators.
                var startTimeString = string.Format("{0: MM/dd/yyyy HH:mm:ss.fff}", e.StartTime);
                var analyticsEvent = new LogAnalyticsEvent
                                    .Builder(eventKey: CoordinatorTaskCompletedEvent)
                                    .Put(key: TaskNameParameter, value: taskName)
                                    .Put(key: StartTimeParameter, value: startTimeString)
                                    .Put(key: ExecutionTimeMsParameter, value: e.ExecutionTimeInMilliseconds)
                                    .Build();

                ReportEvent(analyticsEvent);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Maps each defined member name to whether it is set in flags. Indexer assignment instead
        /// of Add avoids a duplicate-key exception when two members share a value and so give the
        /// same name.
        /// </summary>
        protected virtual System.Collections.Generic.IDictionary<string, bool> EnumToDictionary<TEnum>(TEnum flags) where TEnum : Enum
        {
            var dictionary = new System.Collections.Generic.Dictionary<string, bool>();
            foreach (TEnum item in Enum.GetValues(typeof(TEnum)))
            {
                dictionary[item.ToString()] = flags.HasFlag(item);
            }

            return dictionary;
        }

        /// <summary>
        /// Returns null when the value has no defined name.
        /// </summary>
        protected virtual string GetEnumName<TEnum>(TEnum value) where TEnum : Enum
        {
            return Enum.GetName(typeof(TEnum), value);
        }
        #endregion

        #region IDisposable
        /// <summary>
        /// Only detaches the handlers, so the coordinator must still be resolvable at disposal or
        /// the getter throws here.
        /// </summary>
        public void Dispose()
        {
            UnSubscribeEvents();
        }
        #endregion
    }
}
