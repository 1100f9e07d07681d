/*
 * Builds a row of circular action buttons. ButtonRowViewHolder adds one CircleButtonView to the
 * row's container for each CircleButtonItem in an AddButtonRow. CircleButtonView inflates its own
 * layout, shows an icon and title taken from the item, and forwards taps to the item's Click. The
 * holder keeps no reference to the buttons it adds.
 */
using System;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.Features.Friends.ViewModels;

namespace CyleRa.Compete.Droid.Features.Social.Friends;

public class ButtonRowViewHolder : RecyclerView.ViewHolder
{
	public ButtonRowViewHolder(View itemView) : base(itemView)
	{
	}

	public virtual void SetUI(AddButtonRow item)
	{
		var containerLinearLayout = this.ItemView.FindViewById<LinearLayout>(Resource.Id.container);

		// A container that already holds three children is left as it is, so rebinding a recycled
		// holder that already has three buttons does not add them a second time.
		if (containerLinearLayout == null || containerLinearLayout?.Context == null || containerLinearLayout.ChildCount == 3)
		{
			return;
		}

		var inflater = LayoutInflater.From(containerLinearLayout?.Context);

		foreach (var circleButtonItem in item.Items)
		{
			// Entries that are not CircleButtonItem are skipped.
			if (circleButtonItem is CircleButtonItem circleButton && inflater != null)
			{
				var buttonView = new CircleButtonView(containerLinearLayout?.Context);

				if (buttonView != null)
				{
					buttonView.SetUI(circleButton);
					containerLinearLayout?.AddView(buttonView);
				}
			}
		}
	}
}

public class CircleButtonView : LinearLayout
{
	protected CircleButtonItem? CircleButtonItem { get; set; }

	public CircleButtonView(Android.Content.Context? context) : base(context)
	{
		// Attaching to this LinearLayout makes the inflated layout its child, which lets the
		// FindViewById calls in SetUI find the icon and title.
		LayoutInflater.From(context)?.Inflate(Resource.Layout.candy_friends_circle_button, this, true);

		this.Click += this.ClickHandler;
	}

	/// <summary>
	/// A tap before SetUI has supplied an item does nothing.
	/// </summary>
	protected virtual void ClickHandler(object? sender, EventArgs e)
	{
		if (this.CircleButtonItem is not null)
		{
			this.CircleButtonItem.Click();
		}
	}

	public virtual void SetUI(CircleButtonItem circleButtonItem)
	{
		this.CircleButtonItem = circleButtonItem;

		this.Clickable = true;

		var imageView = this.FindViewById<ImageView>(Resource.Id.friendsCacheTournaments);

		if (imageView is not null)
		{
			// An ImageIcon value not listed here leaves whatever image the layout defines.
			switch (circleButtonItem.Image)
			{
				case ImageIcon.AddFriends:
					imageView.SetImageResource(Resource.Drawable.favicon_plus);
					break;
				case ImageIcon.Message:
					imageView.SetImageResource(Resource.Drawable.favicon_newmessage);
					break;
				case ImageIcon.NewGroup:
					imageView.SetImageResource(Resource.Drawable.favicon_newgroup);
					break;
				default:
					break;
			}
		}

		var titleText = this.FindViewById<TextView>(Resource.Id.friendsAddFriendTitle);

		if (titleText is not null)
		{
			titleText.Text = circleButtonItem.Title;
		}
	}
}
