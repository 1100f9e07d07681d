/*
 * Binds a list of in-app notification view models into RecyclerView rows using a single row
 * layout. SetNotifications copies the incoming sequence into a list and forces a full rebind, and
 * ItemCount reads zero until it has run. GetItemViewType returns the layout resource itself, so
 * OnCreateViewHolder inflates that id directly. It then builds an InAppNotificationViewHolder
 * whose three callbacks look the notification up by index at click time and route it to the view
 * model or to the notification's own button commands.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using CyleRa.Business.Inbox.ViewModels;
using CyleRa.Droid.Fragments.Inbox.ViewHolders;
using AndroidX.RecyclerView.Widget;

namespace CyleRa.Droid.Fragments.Inbox.Adapters
{
    public class NotificationsAdapter : RecyclerView.Adapter
    {
        private List<InAppNotificationViewModel> notifications;
        private readonly NotificationsViewModel viewModel;

        /// <summary>
        /// Null until SetNotifications runs, so the list shows no rows instead of throwing.
        /// </summary>
        public override int ItemCount => notifications?.Count ?? 0;

        public NotificationsAdapter(NotificationsViewModel viewModel)
        {
            this.viewModel = viewModel ?? throw new ArgumentNullException(nameof(viewModel));
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (holder is InAppNotificationViewHolder cellularHolder)
            {
                cellularHolder.SetUi(notifications[position]);
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // viewType doubles as the layout id, so inflation happens before the type is checked.
            var view = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);
            if (viewType == Resource.Layout.item_inbox_notification)
            {
                var importantHolder = new InAppNotificationViewHolder(view,
                    //OnOpenNotificationDetails
                    notificationIndex =>
                    {
                        // The callbacks index into the current list when invoked, so after
                        // SetNotifications replaces it they read the new data at that index.
                        var notification = notifications[notificationIndex];
                        viewModel.OpenNotificationDetails(notification, NotificationZoneType.Inbox);
                    },

                    //OnPrimaryCta
                    notificationIndex =>
                    {
                        var notification = notifications[notificationIndex];
                        notification.PrimaryButtonCommand?.Execute(null);
                    },
                    
                    //OnSecondaryCta
                    notificationIndex =>
                    {
                        var notification = notifications[notificationIndex];
                        notification.SecondaryButtonCommand?.Execute(null);
                    });

                return importantHolder;
            }

            throw new NotSupportedException($"Unsupported viewType: {viewType}");
        }

        public override int GetItemViewType(int position)
        {
            return Resource.Layout.item_inbox_notification;
        }

        public void SetNotifications(IEnumerable<InAppNotificationViewModel> notifications)
        {
            // ToList builds a new list, so later changes to the source sequence do not alter what
            // the adapter indexes; a null argument throws here.
            this.notifications = notifications.ToList();
            NotifyDataSetChanged();
        }
    }
}
