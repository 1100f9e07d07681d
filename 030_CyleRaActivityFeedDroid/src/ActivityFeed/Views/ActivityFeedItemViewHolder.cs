/*
 * Holds one activity feed item row. It looks up the avatar, initials circle, labels and
 * action-button container once, and exposes callbacks that the adapter and binding helper set on
 * each bind. The click handlers subscribed in the constructor read those callbacks only when
 * tapped, so rebinding a recycled row changes its behavior without re-subscribing. ResetUi clears
 * a row before reuse, and the write-only Actions property rebuilds the row's buttons.
 */
using System;
using Android.Graphics;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using FFImageLoading.Views;
using CyleRa.Mobile.Social.ViewModels.ActivityFeed.Models;
using Cylera.AmazingViews.Droid;

namespace CyleRa.ActivityFeed.Droid.ActivityFeed.Views
{
	public class ActivityFeedItemViewHolder : BaseViewHolder
	{
		public ImageViewAsync ImageView { get; protected set; }
		public TextCircleView TextCircleView { get; protected set; }
		public TextView TitleLabel { get; protected set; }
		public TextView BodyLabel { get; protected set; }
		public TextView DateLabel { get; protected set; }
		public LinearLayout ActionsContainerView { get; protected set; }

		public Action<string> OnUrlClicked { get; set; }
		public Action ImageViewOnClick { get; set; }
		public Action<int> OnDeleteItem { get; set; }

		public ActivityFeedItemViewHolder(View view) : base(view)
		{
			ImageView = view.FindViewById<ImageViewAsync>(Resource.Id.imageView);
			TextCircleView = view.FindViewById<TextCircleView>(Resource.Id.textCircleView);
			TitleLabel = view.FindViewById<TextView>(Resource.Id.titleLabel);
			BodyLabel = view.FindViewById<TextView>(Resource.Id.bodyLabel);
			DateLabel = view.FindViewById<TextView>(Resource.Id.dateLabel);
			ActionsContainerView = view.FindViewById<LinearLayout>(Resource.Id.actionsContainerView);

			ImageView.Clickable = true;
			ImageView.Click += (sender, args) =>
			{
				ImageViewOnClick?.Invoke();
			};

			// LinkMovementMethod routes taps on the body's clickable spans to their OnClick;
			// without it the link spans would not respond.
			IMovementMethod movementMethod = LinkMovementMethod.Instance;
			Android.Graphics.Color color = new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(view.Context, Resource.Color.cylera_blue));
			BodyLabel.SetLinkTextColor(color);
			BodyLabel.LinksClickable = true;
			BodyLabel.MovementMethod = movementMethod;

			var menuView = view.FindViewById<View>(Resource.Id.overflowMenu);
			// A new popup is built on each tap, and any item chosen in it reports a delete with
			// the position current at that moment, which can be -1 if the row has left the
			// adapter.
			menuView.Click += (e, s) =>
			{
				var popup = new Android.Support.V7.Widget.PopupMenu(menuView.Context, menuView);
				popup.Inflate(Resource.Menu.item_activity_feed_item_context_menu);
				popup.MenuItemClick += (s1, arg1) =>
				{
					OnDeleteItem?.Invoke(base.AdapterPosition);
				};
				popup.Show();
			};

			ResetUi();
		}

		public void ResetUi()
		{
			ImageView.SetImageDrawable(null);
			TextCircleView.SetValue(string.Empty);
			TitleLabel.Text = null;
			BodyLabel.Text = null;
			DateLabel.Text = null;
			OnUrlClicked = null;
			ImageViewOnClick = null;
			// OnDeleteItem is left alone because the adapter sets it once at creation, not on each
			// bind.
			this.Actions = null;
		}

		public void SetHasPrimaryAction(bool hasPrimaryAction)
		{
			ItemView.Clickable = hasPrimaryAction;
		}

		public System.Collections.Generic.IList<ItemAction> Actions
		{
			set
			{
				ActionsContainerView.RemoveAllViews();
				// Null and an empty list both count as no actions and hide the container with
				// Gone.
				bool hasActions = value?.Count > 0;
				if (hasActions)
				{
					foreach (var action in value)
					{
						ActionsContainerView.AddView(CreateButtonForAction(action));
					}
				}

				ActionsContainerView.Visibility = !hasActions ? ViewStates.Gone : ViewStates.Visible;
			}
		}

		protected Button CreateButtonForAction(ItemAction action)
		{
			Android.Content.Context ctx = ItemView.Context;
			Func<int, int> dipToPixels  = dip => (int)(dip * ctx.Resources.DisplayMetrics.Density);

			LinearLayout.LayoutParams layoutParams = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent);
			// A 4 dp right margin separates the buttons, e.g. 12 px at a density of 3.
			layoutParams.SetMargins(0, 0, dipToPixels(4), 0);

			Button button = new Button(ctx);
			button.LayoutParameters = layoutParams;
			button.Text = action.Name;
			button.Click += (sender, e) =>
			{
				action.OnClick?.Invoke();
			};

			Func<int, Android.Graphics.Color> getColor = colorResId => new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(ctx, colorResId));
			// Positive is white on blue and Negative is red on white; other types keep the
			// platform button look.
			switch (action.Type)
			{
				case ItemActionType.Positive:
					button.SetTextColor(getColor(Resource.Color.primary_text_white));
					button.SetBackgroundColor(getColor(Resource.Color.cylera_blue));
					break;
				case ItemActionType.Negative:
					button.SetTextColor(getColor(Resource.Color.red_control_normal));
					button.SetBackgroundColor(getColor(Resource.Color.primary_text_white));
					break;
			}
			return button;
		}
	}
}
