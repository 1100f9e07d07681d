/*
 * Draws one invite-status cell: a friend's name, a round picture with an initials fallback, and a
 * coloured badge for the invite's state. When there is no item it shows a placeholder "add" cell
 * instead. SetUi and SetDefaultUi both finish in AddStatusImage, which branches on whether item is
 * null. A tap calls ShowFriendDetails on the stored item and does nothing in the placeholder
 * state.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using FFImageLoading;
using FFImageLoading.Transformations;
using FFImageLoading.Views;
using Cylera.AmazingViews.Droid;
using Cylera.Social.Model;
using CyleRa.Social.ViewModels.Friends;
using Java.Lang;
using AndroidX.RecyclerView.Widget;

namespace CyleRa.Social.Droid.Friends.Adapters.ViewHolders
{
    public class FriendStatusViewHolder : RecyclerView.ViewHolder
    {
        protected FriendInviteStatusItem item;

        /// <summary>
        /// These view properties look up their view with FindViewById on every access.
        /// </summary>
        protected ImageView Image => ItemView.FindViewById<ImageView>(Resource.Id.image);

        protected ImageView StatusImg => ItemView.FindViewById<ImageView>(Resource.Id.status);

        protected TextView Name => ItemView.FindViewById<TextView>(Resource.Id.textView);

        protected TextCircleView TextCircle => ItemView.FindViewById<TextCircleView>(Resource.Id.textCircleView);

        public FriendStatusViewHolder(View view) : base(view)
        {
        }

        internal void SetDefaultUi()
        {
            // Clearing item disables the tap and makes AddStatusImage choose the add badge.
            item = null;

            Image.SetImageResource(Resource.Drawable.ic_gn_search);
            Name.Text = string.Empty;
            AddStatusImage();
        }

        public virtual void Initialize()
        {
            // Registered once per holder; item is read at tap time, so the tap follows rebinding.
            ItemView.Click += (a, b) => item?.ShowFriendDetails();
        }

        public virtual void SetUi(FriendInviteStatusItem item)
        {
            this.item = item;
            Name.Text = item.FullName;

            AddImageCircle();
            // Must come after AddImageCircle, which clears the status bitmap.
            AddStatusImage();
        }

        protected virtual void AddImageCircle()
        {
            TextCircle.SetValue(item.FullNameInitials);
            TextCircle.Visibility = ViewStates.Visible;
            Image.SetImageBitmap(null);
            // The status bitmap is cleared here as well; AddStatusImage sets it again right after.
            StatusImg.SetImageBitmap(null);

            ImageService.Instance.LoadUrl(item.UserImageUrl)
                .Success(() =>
                {
                    ItemView.Post(() => TextCircle.Visibility = ViewStates.Gone);
                })
                .Error(obj =>
                {
                    ItemView.Post(() => TextCircle.Visibility = ViewStates.Visible);
                })
                .Transform(new CircleTransformation()).Into(Image);
        }

        protected virtual void AddStatusImage()
        {
            // Reset to visible first because the default case below may have hidden it on a
            // recycled holder.
            StatusImg.Visibility = ViewStates.Visible;

            if (item != null)
            {
                switch (item.InviteStatus)
                {
                    case ReservationInviteStatus.Accepted:
                        StatusImg.SetBackgroundResource(Resource.Drawable.sh_friend_status_green_background);
                        StatusImg.SetImageResource(Resource.Drawable.ic_invite_accepted);
                        break;

                    case ReservationInviteStatus.Declined:
                        StatusImg.SetBackgroundResource(Resource.Drawable.sh_friend_status_red_background);
                        StatusImg.SetImageResource(Resource.Drawable.ic_invite_canceled);
                        break;

                    case ReservationInviteStatus.Pending:
                        StatusImg.SetBackgroundResource(Resource.Drawable.sh_friend_status_blue_background);
                        StatusImg.SetImageResource(Resource.Drawable.ic_invite_pending);
                        break;

                    // Any other status hides the badge entirely.
                    default:
                        StatusImg.Visibility = ViewStates.Gone;
                        break;
                }
            }
            else
            {
                // No item: the placeholder cell shows the blue add badge.
                StatusImg.SetBackgroundResource(Resource.Drawable.sh_friend_status_blue_background);
                StatusImg.SetImageResource(Resource.Drawable.ic_invite_add);
            }
        }
    }
}
