/*
 * Shows promotion notifications in a RecyclerView, one row per view model. SetNotifications copies
 * the given sequence into the adapter's own list and asks for a full rebind. Every position
 * reports the same layout resource as its view type, and OnCreateViewHolder inflates that layout.
 * It also hands each holder three index-based callbacks: open the details, run the primary
 * command, or run the secondary command.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.Runtime;
using Android.Views;

using AndroidX.RecyclerView.Widget;

using CyleRa.Business.Inbox.ViewModels;
using CyleRa.Droid.Fragments.Inbox.ViewHolders;

using RecyclerView = AndroidX.RecyclerView.Widget.RecyclerView;

namespace CyleRa.Droid.Inbox.Adapters
{
	public class PromotionsAdapter : RecyclerView.Adapter
	{
		private List<InAppNotificationViewModel> notifications;
		private readonly PromotionsViewModel viewModel;
		/// <summary>
		/// Zero until SetNotifications has been called, because the list starts out null.
		/// </summary>
		public override int ItemCount => notifications?.Count ?? 0;

		public PromotionsAdapter(PromotionsViewModel viewModel)
		{
			this.viewModel = viewModel ?? throw new ArgumentNullException(nameof(viewModel));
		}

		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
			if (holder is InAppNotificationViewHolder notificationHolder)
			{
				notificationHolder.SetUi(notifications[position]);
			}
		}

		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			// The view type is the layout resource id itself, so it can be passed straight to
			// Inflate.
			var root = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);

			if (viewType == Resource.Layout.pn_app_notification_item)
			{
				var holder = new InAppNotificationViewHolder(root,
				(int index) => {
					var item = notifications[index];
					viewModel.OpenNotificationDetails(item, NotificationZoneType.Promotions);
				},
				(int index) => {
					var item = notifications[index];
					item.PrimaryButtonCommand?.Execute(null);
				},
				(int index) => {
					var item = notifications[index];
					item.SecondaryButtonCommand?.Execute(null);
				});
				return holder;
			}
			else throw new NotSupportedException($"Unsupported viewType: {viewType}");
		}

		public override int GetItemViewType(int position)
		{
			return Resource.Layout.pn_app_notification_item;
		}

		public void SetNotifications (IEnumerable<InAppNotificationViewModel> notifications)
		{
			// ToList makes a separate list, so later changes to the caller's sequence show up only
			// after another call.
			this.notifications = notifications.ToList();
			NotifyDataSetChanged();
		}
	}
}
