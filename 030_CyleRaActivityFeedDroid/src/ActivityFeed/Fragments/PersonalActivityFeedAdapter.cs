/*
 * Adapts the view model's feed items to a RecyclerView and appends one footer row after them. Item
 * rows are bound from the view model's Items by position. Each row is reset first because holders
 * are reused, and its avatar comes from an initials circle, an optional icon and a circle-cropped
 * photo loaded by URL. The view holders report taps as positions: an item tap runs the item's own
 * click action, a footer tap asks the view model for more, and the overflow delete removes the
 * item through the view model. Updates become full data-set refreshes posted to the RecyclerView.
 */
using System;
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using FFImageLoading;
using FFImageLoading.Transformations;
using CyleRa.ActivityFeed.Droid.ActivityFeed.Helpers;
using CyleRa.ActivityFeed.Droid.ActivityFeed.Views;
using CyleRa.Mobile.Social.ViewModels.ActivityFeed;
using CyleRa.Mobile.Social.ViewModels.ActivityFeed.DataWrappers;
using CyleRa.Mobile.Social.ViewModels.ActivityFeed.Models;
using CyleRa.Mobile.Social.ViewModels.ActivityFeed.Util;

namespace CyleRa.ActivityFeed.Droid.ActivityFeed.Fragments
{
	public class PersonalActivityFeedAdapter : RecyclerView.Adapter
	{
		public const int ActivityFeedItemViewType = 0;
		public const int ActivityFeedFooterViewType = 1;

		protected readonly RecyclerView recyclerView;
		protected readonly PersonalActivityFeedViewModel viewModel;

		public PersonalActivityFeedAdapter(RecyclerView recyclerView, PersonalActivityFeedViewModel viewModel)
		{
			this.recyclerView = recyclerView ?? throw new ArgumentNullException(nameof(recyclerView));
			this.viewModel = viewModel ?? throw new ArgumentNullException(nameof(viewModel));
		}

		/// <summary>
		/// Posting defers the refresh to a later turn of the RecyclerView's queue instead of
		/// notifying inside the caller.
		/// </summary>
		public void Update(CollectionChange collectionChange = null)
		{
			if (collectionChange == null)
			{
				// Reload
				recyclerView.Post(() => NotifyDataSetChanged());
			}
			else
			{
				recyclerView.Post(() => NotifyDataSetChanged());
			}
		}

		/// <summary>
		/// One extra row for the footer, so an empty feed still shows one row: with 3 items,
		/// positions 0 to 2 are items and 3 is the footer.
		/// </summary>
		public override int ItemCount => viewModel.ItemsCount + 1;

		public override int GetItemViewType(int position)
		{
			if (position < viewModel.ItemsCount)
			{
				return ActivityFeedItemViewType;
			}
			else
			{
				return ActivityFeedFooterViewType;
			}
		}

		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			BaseViewHolder vh = null;
			if (viewType == ActivityFeedItemViewType)
			{
				var view = InflateView(Resource.Layout.item_activity_feed_item, parent);
				vh = new ActivityFeedItemViewHolder(view)
				{
					OnDeleteItem = OnItemDelete
				};
			}
			else if (viewType == ActivityFeedFooterViewType)
			{
				var view = InflateView(Resource.Layout.item_activity_feed_footer, parent);
				vh = new ActivityFeedFooterViewHolder(view);
			}

			if (vh != null)
			{
				// Every holder kind gets the click callback; only item holders get the delete
				// callback.
				vh.OnClick = OnItemClicked;
			}

			return vh;
		}

		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
			if (position < viewModel.ItemsCount)
			{
				var item = viewModel.Items[position];
				var viewHolder = holder as ActivityFeedItemViewHolder;
				// Clears the text, image and callbacks left over from the item this recycled
				// holder showed before.
				viewHolder.ResetUi();

				// Set before Bind, because Bind builds the body's link spans around this callback.
				viewHolder.OnUrlClicked = url =>
				{
					viewModel?.OpenDestination(url);
				};

				ViewHolderBindingHelper.Bind(viewHolder, item);

				int? icon = null;
				if (item is ReservationActivityItem)
				{
				}
				else if (item is RewardEarnedActivityItem)
				{
					icon = Resource.Drawable.icon_reward_earned;
				}

				var photoUrl = ActivityFeedItemUtil.GetPhotoUrl(item, viewModel);
				var placeholderInitials = ActivityFeedItemUtil.GetPlaceholderInitials(item);
				if (!string.IsNullOrEmpty(placeholderInitials))
				{
					viewHolder.TextCircleView.SetValue(placeholderInitials);
				}

				// The icon is set first; a non-empty photo URL then loads into the same ImageView
				// and replaces it once loaded.
				if (icon != null)
				{
					viewHolder.ImageView.SetImageResource((int)icon);
				}

				if (!string.IsNullOrEmpty(photoUrl))
				{
					ImageService.Instance.LoadUrl(photoUrl)
						.Transform(new CircleTransformation())
						.Into(viewHolder.ImageView);
				}
			}
			else
			{
				var viewHolder = holder as ActivityFeedFooterViewHolder;
				// Footer text covers three cases: more to load, the end of the list, or no
				// activity when the list is empty.
				if (viewModel.ItemsCount > 0)
				{
					if (viewModel.HasMoreItemsToLoad)
					{
						viewHolder.TextLabel.Text = Mobile.Social.ViewModels.ActivityFeed.Util.Resource.SeeMoreActivity;
					}
					else
					{
						viewHolder.TextLabel.Text = Mobile.Social.ViewModels.ActivityFeed.Util.Resource.NoMoreActivity;
					}
				}
				else
				{
					viewHolder.TextLabel.Text = Mobile.Social.ViewModels.ActivityFeed.Util.Resource.NoRecentActivity;
				}
			}
		}

		protected virtual void OnItemClicked(int position)
		{
			int index = position;
			// A negative position, as reported for a holder no longer attached to the adapter, is
			// ignored.
			if (index < 0)
			{
				return;
			}
			if (index < viewModel.ItemsCount)
			{
				viewModel.Items[index].OnClick?.Invoke();
			}
			else if (viewModel.ItemsCount > 0 && viewModel.HasMoreItemsToLoad)
			{
				// A footer tap loads more only when items exist and the view model reports more to
				// load.
				viewModel.GetActivityFeed(true);
			}
		}

		protected virtual void OnItemDelete(int position)
		{
			int index = position;
			// Guards against stale positions, e.g. -1 after the row was removed.
			if (index >= 0 && index < viewModel.ItemsCount)
			{
				PromptToRemove(viewModel.Items[index]);
			}
		}

		protected virtual void PromptToRemove(ActivityFeedItem item)
		{
			// Removes the item at once through the view model; a subclass can override this to ask
			// first.
			viewModel.RemoveActivityFeedItem(item);
		}

		#region Helper methods
		protected View InflateView(int layoutResourceId, ViewGroup parent) => this.InflateView<View>(layoutResourceId, parent);
		#endregion
	}
}
