/*
 * Base view model for one inbox tab, showing cached notifications of a single zone chosen by the
 * subclass through GetZoneType. It pages through the service's cache in blocks, either replacing
 * the list from the start or appending the next block. Whenever the service reports that its zone
 * was updated, it rebuilds the list with as many blocks as are already shown. Loaded items are
 * filtered for on-property visibility and mapped to item view models with navigation and detail
 * commands. They are then pushed into Notifications on the UI thread through the view manager,
 * which also receives busy, error and empty-list signals.
 */
using CyleRa.Business.Inbox.ViewManagers;
using System.Threading.Tasks;
using System.Windows.Input;
using CyleRa.Business.Common.Commands;
using CyleRa.Business.Common.Pagination;
using System;
using CyleRa.Business.Common.Collections;
using System.Linq;
using CyleRa.Business.Geofence;
using System.Collections.Generic;
using CyleRa.Business.Services.CourseAppsAPI.ApiModels.Notifications;
using CyleRa.CoursePlay.Notifications;

namespace CyleRa.Business.Inbox.ViewModels
{
    public abstract class BaseNotificationsViewModel
    {
        /// <summary>
        /// Pagination from the most recent successful load. It stays null until a load succeeds,
        /// and null marks the list as empty for paging.
        /// </summary>
        private Pagination pagination;

        /// <summary>
        /// This is the offset of the last block read. A reload from the start reads several blocks at once.
        /// </summary>
        private int lastBlockOffset;

        private readonly IInAppNotificationsService _notificationsService;
        private readonly IOnPropertyLocationChecker _onPropertyLocationChecker;

        public ExtendedObservableCollection<InAppNotificationViewModel> Notifications { get; protected set; }
        protected IInboxTabViewManager<InAppNotificationViewModel> ViewManager { get; set; }

        public BaseNotificationsViewModel(IInboxTabViewManager<InAppNotificationViewModel> viewManager,
            IInAppNotificationsService notificationsService, IOnPropertyLocationChecker onPropertyLocationChecker)
        {
            _notificationsService = notificationsService ?? throw new System.ArgumentNullException(nameof(notificationsService));
            _onPropertyLocationChecker = onPropertyLocationChecker ?? throw new System.ArgumentNullException(nameof(onPropertyLocationChecker));

            ViewManager = viewManager ?? throw new System.ArgumentNullException(nameof(viewManager));
            // Every update from the service reaches this view model; updates for other zones are
            // discarded in the handler.
            _notificationsService.NotificationsUpdated += NotificationsUpdated;

            Notifications = new ExtendedObservableCollection<InAppNotificationViewModel>();
        }

        public abstract NotificationZoneType GetZoneType();

        /// <summary>
        /// Guards against overlapping loads: a reload requested while one is running is dropped,
        /// not queued.
        /// </summary>
        private bool _isNotificationsLoading = false;

        public virtual void InitNotificationsReload()
        {
            // Runs on the thread pool without being awaited, so completion shows only through the
            // list and the busy state.
            Task.Run(() => ReloadNotificationsAsync(_notificationsService.BlockSize, append: false));
        }

        public async Task ForceRefreshAsync()
        {
            // Only refreshes the cache. The list reloads afterwards through the
            // NotificationsUpdated handler.
            await _notificationsService.DownloadAllNotificationsAsync();
        }

        public async Task LoadMoreAsync()
        {
            await ReloadNotificationsAsync(_notificationsService.BlockSize, append: true);
        }

        protected void NotificationsUpdated(object sender, NotificationsUpdatedEventArgs e)
        {
            if (e.Zone != GetZoneType()) return;

            // Reloads every block already shown. With BlockSize 20 and lastBlockOffset 20 (two
            // blocks on screen), the reload reads limit 40 from offset 0.
            int limit = pagination == null ? _notificationsService.BlockSize : (lastBlockOffset + _notificationsService.BlockSize);
            Task.Run(() => ReloadNotificationsAsync(limit, append: false));
        }

        /// <summary>
        /// Reload all the notifications, or loads more notifications if append param is true
        /// </summary>
        /// <param name="limit">The limit when we load all notifications</param>
        /// <param name="append">Whether we append the loaded notifications at the end of the list, or reload all the notifications</param>
        protected async Task ReloadNotificationsAsync(int limit, bool append)
        {
            var listIsEmpty = pagination == null;
            // Appending to a list that has never loaded behaves like a fresh load from offset 0.
            var loadFromStart = listIsEmpty || !append;

            var offset = loadFromStart ? 0 : (lastBlockOffset + _notificationsService.BlockSize);
            // With Total 45 and BlockSize 20, an append after lastBlockOffset 20 reads offset 40.
            // After that, offset 60 is not below 45, so nothing more loads.
            var hasMore = loadFromStart || offset < pagination.Total;
            if (_isNotificationsLoading || !hasMore)
            {
                return;
            }

            _isNotificationsLoading = true;
            IsBusy(true);

            try
            {
                var notifications = await _notificationsService.GetFromCacheAsync(GetZoneType(), offset, limit).ConfigureAwait(continueOnCapturedContext: false);

                pagination = notifications.Pagination;
                // A load at offset 0 with limit 40 sets this to 20, and a single-block append at
                // offset 20 also sets it to 20.
                lastBlockOffset = offset + Math.Max(limit - _notificationsService.BlockSize, 0);

                var notificationsViewModels = FilterAndMap(notifications);

                // Mapping happens off the UI thread; only the clear, the append and the
                // empty-message toggle run in the dispatched action.
                InvokeActionOnUiThread(() =>
                {
                    if (!append)
                    {
                        this.Notifications.Clear();
                    }

                    this.Notifications.AddRange(notificationsViewModels.Items);

                    ViewManager.ToggleNoNotificationsMessage(!this.Notifications.Any());
                });
            }
            catch (System.Exception ex)
            {
                // Errors are passed to the view, and the busy indicator and guard are still reset
                // below.
                OnError(ex);
            }

            IsBusy(false);
            _isNotificationsLoading = false;
        }

        public virtual void Init()
        {
            //Abstract class doesn't have any specific processing pre viewmodel initialization
        }        
        
        public virtual void OpenNotificationDetails(InAppNotificationViewModel itemClicked, NotificationZoneType zone)
        {
            ViewManager.OpenDetails(itemClicked);
        }
        
        #region Privates/Protected methods

        protected virtual void InvokeActionOnUiThread(Action action)
        {
            if (action == null) return;
            // When no view manager is set, the action is silently dropped.
            ViewManager?.InvokeActionOnUiThread(action);
        }

        protected virtual void OnError(Exception ex)
        {
            InvokeActionOnUiThread(() =>
            {
                ViewManager?.OnError(ex);
            });
        }

        protected virtual void ShowMessage(string message) => InvokeActionOnUiThread(() =>
        {
            ViewManager?.ShowMessage(message);
        });

        protected virtual void IsBusy(bool busy) => InvokeActionOnUiThread(() =>
        {
            ViewManager?.IsBusy(busy);
        });

        private ICommand GetOpenDetailsCommand(InAppNotificationViewModel inAppNotification)
        {
            if (inAppNotification == null) throw new ArgumentNullException(nameof(inAppNotification));
            // The command can always execute and opens this item's details through the view
            // manager.
            return new Command((object o) => { ViewManager.OpenDetails(inAppNotification); }, (object o) => true);
        }

        private PagedItems<InAppNotificationViewModel> FilterAndMap(PagedItems<Notification> notifications)
        {
            // ToList materializes the filtered and mapped items once here. The pagination passes
            // through unchanged, so its Total still counts items hidden by the on-property filter.
            var map = new PagedItems<InAppNotificationViewModel>
            {
                Items = notifications.Items.Where(n =>
                {
                    //If we are not on premise, we can't show this notification
                    var show = true;

                    // An on-property notification already shown on property stays visible
                    // anywhere. Otherwise it appears only while the checker reports the user on
                    // course.
                    if (n.Recipients == Recipients.OnPropertyUsers && !n.OnPropertyShowed.GetValueOrDefault())
                    {
                        show = _onPropertyLocationChecker.IsOnCourse;
                    }

                    return show;
                }).Select(n =>
                {
                    var i = new InAppNotificationViewModel().MapFromBusinessObject(n,
                                (direction) =>
                                {
                                    return NavigationHelper.GetNavigateCommand(direction);
                                });
                    i.OpenNotificationDetailsCommand = GetOpenDetailsCommand(i);
                    return i;
                }).ToList(),

                Pagination = notifications.Pagination
            };

            // While the user is on course, every on-property item in the loaded page is recorded
            // as shown, including ones first shown now. They keep appearing later when the user is
            // off property.
            if (_onPropertyLocationChecker.IsOnCourse)
            {
                List<int> notifToMarkAsShowed = notifications.Items
                    .Where(r => r.Recipients == Recipients.OnPropertyUsers)
                    .Select(r => r.Id).ToList();

                // The recording runs on the thread pool and is not awaited, so it may finish after
                // the list is displayed.
                if (notifToMarkAsShowed.Any()) Task.Run(() =>
                {
                    _notificationsService.InsertOnPropertyShowedAsync(notifToMarkAsShowed, GetZoneType());
                });
            }

            return map;
        }        
        #endregion
    }
}
