/*
 * Renders the notification list from a mixed list of NotificationItem subtypes. GetItemViewType
 * maps each item subtype to a layout resource id, and OnCreateViewHolder inflates that id and
 * picks the matching holder. OnBindViewHolder then casts the item to its subtype and passes it to
 * that holder's SetUi. The three methods must stay in step: a subtype or layout added to one but
 * not the others ends in a TypeLoadException. SetItems keeps the caller's list object itself, so
 * outside changes to it show up here.
 */
using Android.Animation;
using Android.Views;
using CyleRa.Social.ViewModels.Notifications;
using AndroidX.RecyclerView.Widget;
using System;
using System.Collections.Generic;

namespace CyleRa.Social.Droid.Notifications.Adapters
{
	public class NotificationAdapter : RecyclerView.Adapter
	{
		protected List<NotificationItem> items;
		protected bool loadingMore;
		/// <summary>
		/// A null list counts as zero rows.
		/// </summary>
		public override int ItemCount => items?.Count ?? 0;

		public NotificationAdapter()
		{

		}

		public virtual void SetItems(List<NotificationItem> items, bool loadingMore)
		{
			this.loadingMore = loadingMore;
			// No change notification is raised here; the caller attaches or swaps the adapter
			// afterwards.
			this.items = items;
		}

		public virtual List<NotificationItem> GetItems()
		{
			// Returns the live list, so removals by callers change the rows, and callers must
			// notify the adapter themselves.
			return items;
		}

		int previousPos = -1;
		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
			bool add = position > previousPos;
			var item = items[position];
			if (holder is HeaderNotificationViewHolder)
			{
				var myHolder = holder as HeaderNotificationViewHolder;
				myHolder.SetUi(item as HeaderNotificationItem);
			}
			else if (holder is FriendRequestEmptyViewHolder)
			{
				var myHolder = holder as FriendRequestEmptyViewHolder;
				myHolder.SetUi(item as FriendRequestEmptyItem);
			}
			else if (holder is FriendRequestNotificationViewHolder)
			{
				var myHolder = holder as FriendRequestNotificationViewHolder;
				myHolder.SetUi(item as FriendRequestNotificationItem);
			}
			else if (holder is InvitePlayNotificationViewHolder)
			{
				var myHolder = holder as InvitePlayNotificationViewHolder;
				myHolder.SetUi(item as InvitePlayNotificationItem);
			}
			else if (holder is LoadMoreNotificationViewHolder)
			{
				var myHolder = holder as LoadMoreNotificationViewHolder;
				myHolder.SetUi(item as LoadMoreNotificationItem);
			}
			else
			{
				throw new TypeLoadException("Unnespected type:" + item?.GetType()?.FullName);
			}

			// Unless the list was set while loading more, and while position exceeds previousPos,
			// each bound row slides up from 400 px and fades in over 500 ms, both at once.
			if (!loadingMore && add)
			{
				var ani = new Animator[]
				{
					ObjectAnimator.OfFloat(holder.ItemView, "translationY", 400, 0f),
					ObjectAnimator.OfFloat(holder.ItemView, "alpha", 0f, 1f)
				};
				var animator = new AnimatorSet();
				animator.PlayTogether(ani);
				animator.SetDuration(500);
				animator.Start();
			}
		}

		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			// viewType is a layout resource id from GetItemViewType, so it can be inflated
			// directly.
			var itemView = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);
			if (viewType == Resource.Layout.layout_notification_header_item)
			{
				return new HeaderNotificationViewHolder(itemView);
			}
			else if (viewType == Resource.Layout.layout_notification_no_result)
			{
				return new FriendRequestEmptyViewHolder(itemView);
			}
			else if (viewType == Resource.Layout.layout_pending_friend_request_item)
			{
				return new FriendRequestNotificationViewHolder(itemView);
			}
			else if (viewType == Resource.Layout.layout_notification_invite_play_item)
			{
				return new InvitePlayNotificationViewHolder(itemView);
			}
			else if (viewType == Resource.Layout.layout_pending_friend_request_load_more)
			{
				return new LoadMoreNotificationViewHolder(itemView);
			}

			throw new TypeLoadException($"Unnespected view id:{viewType}");
		}

		public override int GetItemViewType(int position)
		{
			var item = items[position];
			// The checks run in order and the first matching subtype wins.
			if (item is HeaderNotificationItem)
			{
				return Resource.Layout.layout_notification_header_item;
			}
			else if (item is FriendRequestEmptyItem)
			{
				return Resource.Layout.layout_notification_no_result;
			}
			else if (item is FriendRequestNotificationItem)
			{
				return Resource.Layout.layout_pending_friend_request_item;
			}
			else if (item is InvitePlayNotificationItem)
			{
				return Resource.Layout.layout_notification_invite_play_item;
			}
			else if (item is LoadMoreNotificationItem)
			{
				return Resource.Layout.layout_pending_friend_request_load_more;
			}
			else
			{
				throw new TypeLoadException("Unnespected type:" + item?.GetType()?.FullName);
			}
		}
	}

}
