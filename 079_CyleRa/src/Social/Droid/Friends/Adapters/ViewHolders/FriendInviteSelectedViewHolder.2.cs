/*
 * Binds one friend row in an invite selection list. SetUi stores the FriendItem and writes the
 * name, then AddImageCircle and AddStatusImage fill in the avatar and the invite-status badge.
 * Initialize wires a click handler that reads the stored item at click time, so a recycled holder
 * opens whichever friend it was last bound to. Animate is a separate fade-in for callers to
 * trigger.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using FFImageLoading;
using FFImageLoading.Transformations;
using CyleRa.Social.ViewModels.Friends;
using AndroidX.RecyclerView.Widget;
using Cylera.AmazingViews.Droid;

namespace CyleRa.Social.Droid.Friends.Adapters.ViewHolders
{
	public class FriendInviteSelectedViewHolder : RecyclerView.ViewHolder
	{
		protected FriendItem item;
		/// <summary>
		/// Each view property runs FindViewById on every access; nothing is cached.
		/// </summary>
		protected ImageView Image => ItemView.FindViewById<ImageView>(Resource.Id.image);
		protected ImageView StatusImg => ItemView.FindViewById<ImageView>(Resource.Id.status);
		protected TextView Name => ItemView.FindViewById<TextView>(Resource.Id.textView);
		protected TextCircleView TextCircle => ItemView.FindViewById<TextCircleView>(Resource.Id.textCircleView);

		public FriendInviteSelectedViewHolder(View itemView) : base(itemView)
		{
		}

		public virtual void Animate()
		{
			Android.Animation.Animator animator = Android.Animation.ObjectAnimator.OfFloat(ItemView, "alpha", 0f, 1f).SetDuration(500);
			animator.Start();
		}

		public virtual void Initialize()
		{
			// Call this once per holder, because each call adds another handler. A click before
			// SetUi does nothing, since item is still null.
			ItemView.Click += (a, b) =>
			{
				item?.ShowFriendDetails();
			};
		}

		public virtual void SetUi(FriendItem item)
		{
			this.item = item;
			Name.Text = item.FullName;
			AddImageCircle();
			AddStatusImage();
		}

		protected virtual void AddImageCircle()
		{
			// The initials circle shows first, and both bitmaps are cleared so a recycled row
			// never shows the previous friend's picture while the URL loads. A successful load
			// hides the circle and a failed one keeps it.
			TextCircle.SetValue(item.FullNameInitials);
			TextCircle.Visibility = ViewStates.Visible;
			Image.SetImageBitmap(null);
			StatusImg.SetImageBitmap(null);
			ImageService.Instance.LoadUrl(item.UserImageUrl).Success(() =>
			{
				// Post runs the visibility change on the view's UI thread.
				ItemView.Post(() =>
				{
					TextCircle.Visibility = ViewStates.Gone;
				});
			}).Error((obj) =>
			{
				ItemView.Post(() =>
				{
					TextCircle.Visibility = ViewStates.Visible;
				});
			}).Transform(new CircleTransformation()).Into(Image);

		}


		protected virtual void AddStatusImage()
		{
			StatusImg.Visibility = ViewStates.Visible;
			// Accepted, Rejected and Pending map to green, red and blue badges, and any other
			// status hides the badge. Without an item, the blue badge carries the add icon.
			if (item != null)
			{
				switch (item.InviteStatus)
				{
					case Cylera.Social.Model.ReservationInviteStatus.Accepted:
						StatusImg.SetBackgroundResource(Resource.Drawable.sh_friend_status_green_background);
						StatusImg.SetImageResource(Resource.Drawable.ic_invite_accepted);
						break;
					case Cylera.Social.Model.ReservationInviteStatus.Rejected:
						StatusImg.SetBackgroundResource(Resource.Drawable.sh_friend_status_red_background);
						StatusImg.SetImageResource(Resource.Drawable.ic_invite_canceled);
						break;
					case Cylera.Social.Model.ReservationInviteStatus.Pending:
						StatusImg.SetBackgroundResource(Resource.Drawable.sh_friend_status_blue_background);
						StatusImg.SetImageResource(Resource.Drawable.ic_invite_pending);
						break;
					default:
						StatusImg.Visibility = ViewStates.Gone;
						break;
				}
			}
			else
			{
				StatusImg.SetBackgroundResource(Resource.Drawable.sh_friend_status_blue_background);
				StatusImg.SetImageResource(Resource.Drawable.ic_invite_add);
			}
		}

	}
}
