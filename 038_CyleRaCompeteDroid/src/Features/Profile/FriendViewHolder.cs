/*
 * Shows one friend row with name, location, a direction arrow for the friend request and a round
 * photo with an initials fallback. The adapter calls Initiliaze once per holder and SetUi on every
 * bind. The click handler reads the item field, so it acts on the most recently bound item.
 */
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using FFImageLoading;
using FFImageLoading.Transformations;
using CyleRa.Social.ViewModels.Friends;
using Cylera.AmazingViews.Droid;

namespace CyleRa.Compete.Droid.Features.Profile
{
    public class FriendViewHolder : RecyclerView.ViewHolder
    {
        FriendItem item;

        /// <summary>
        /// Each of these properties calls FindViewById on every access.
        /// </summary>
        TextCircleView TextCircleView => ItemView.FindViewById<TextCircleView>(Resource.Id.TextCircle);

        ImageView UserImage => ItemView.FindViewById<ImageView>(Resource.Id.Image);

        TextView NameProfile => ItemView.FindViewById<TextView>(Resource.Id.NameProfile);

        TextView LocationProfile => ItemView.FindViewById<TextView>(Resource.Id.LocationProfile);

        ImageView ArrowTag => ItemView.FindViewById<ImageView>(Resource.Id.ArrowTag);

        View Content => ItemView.FindViewById<View>(Resource.Id.contentContainer);

        public FriendViewHolder(View itemView) : base(itemView)
        {
        }

        public virtual void Initiliaze()
        {
            // Only the content container is clickable; before the first bind the null item makes a
            // tap do nothing.
            Content.Click += (sender, e) => item?.InvokeMainAction();
        }

        public virtual void SetUi(FriendItem item)
        {
            this.item = item;

            NameProfile.Text = item.FullName;
            LocationProfile.Text = item.FormattedLocation;

            LoadStatusImage();
            LoadProfileImage();
        }

        protected virtual void LoadStatusImage()
        {
            // Received shows a left arrow and Sent a right arrow; email invites and any other
            // status get the same transparent_circle drawable.
            switch (item.Status)
            {
                case FriendItemStatus.Received:
                    ArrowTag.SetImageResource(Resource.Drawable.left_arrow);
                    break;
                case FriendItemStatus.Sent:
                    ArrowTag.SetImageResource(Resource.Drawable.right_arrow);
                    break;
                case FriendItemStatus.InviteByEmail:
                    ArrowTag.SetImageResource(Resource.Drawable.transparent_circle);
                    break;
                default:
                    ArrowTag.SetImageResource(Resource.Drawable.transparent_circle);
                    break;
            }
        }

        protected virtual void LoadProfileImage()
        {
            TextCircleView.SetValue(item.FullNameInitials);
            TextCircleView.Visibility = ViewStates.Visible;

            // Clearing the bitmap first keeps a recycled row from showing the previous friend's
            // photo while the new one loads.
            UserImage.SetImageBitmap(null);

            ImageService.Instance.LoadUrl(item.UserImageUrl)
                         .Success(() =>
                         {
                             // Post moves the visibility change onto the view's UI thread. The
                             // initials stay shown when the load fails.
                             ItemView.Post(() => TextCircleView.Visibility = ViewStates.Gone);
                         })
                         .Error((obj) =>
                         {
                             ItemView.Post(() => TextCircleView.Visibility = ViewStates.Visible);
                         })
                         .Transform(new CircleTransformation())
                         .Into(UserImage);
        }
    }
}
