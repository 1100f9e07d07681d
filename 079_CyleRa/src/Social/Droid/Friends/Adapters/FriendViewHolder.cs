/*
 * Draws one friend row: name, location, a status mark and a round profile picture that falls back
 * to an initials circle. The adapter calls Initiliaze once when the holder is created and SetUi on
 * every bind. The click handler reads the item field that SetUi last stored, so a recycled holder
 * acts on the friend it currently shows.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using FFImageLoading;
using FFImageLoading.Transformations;
using FFImageLoading.Views;
using CyleRa.Social.ViewModels.Friends;
using Cylera.AmazingViews.Droid;
using AndroidX.RecyclerView.Widget;

namespace CyleRa.Social.Droid.Friends.Adapters
{
    public class FriendViewHolder : RecyclerView.ViewHolder
    {
        FriendItem item;

        /// <summary>
        /// Each of these view properties calls FindViewById on every access rather than caching the
        /// view.
        /// </summary>
        TextCircleView TextCircleView => ItemView.FindViewById<TextCircleView>(Resource.Id.textCircleView);
        ImageView UserImage => ItemView.FindViewById<ImageView>(Resource.Id.userImage);

        TextView NameProfile => ItemView.FindViewById<TextView>(Resource.Id.nameProfile);

        TextView LocationProfile => ItemView.FindViewById<TextView>(Resource.Id.locationProfile);

        ImageView ArrowTag => ItemView.FindViewById<ImageView>(Resource.Id.arrowTag);

        View Content => ItemView.FindViewById<View>(Resource.Id.selectable);

        public FriendViewHolder(View itemView) : base(itemView)
        {
        }

        public virtual void Initiliaze()
        {
            // Subscribed once per holder. A tap before the first SetUi does nothing because item
            // is still null.
            Content.Click += (a, b) => item?.InvokeMainAction();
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
            // None and any status not listed both fall back to the right arrow.
            switch (item.Status)
            {
                case FriendItemStatus.SendRequest:
                    ArrowTag.SetImageResource(Resource.Drawable.ic_friend_add_mark);
                    break;
                case FriendItemStatus.Friend:
                    ArrowTag.SetImageResource(Resource.Drawable.ic_friend_check_mark);
                    break;
                case FriendItemStatus.None:
                    ArrowTag.SetImageResource(Resource.Drawable.ic_keyboard_arrow_right_black_24dp);
                    break;
                default:
                    ArrowTag.SetImageResource(Resource.Drawable.ic_keyboard_arrow_right_black_24dp);
                    break;
            }
        }

        protected virtual void LoadProfileImage()
        {
            // The initials circle is shown and the old bitmap cleared before loading, so a
            // recycled row does not keep the previous friend's picture while the new one loads.
            TextCircleView.SetValue(item.FullNameInitials);
            TextCircleView.Visibility = ViewStates.Visible;
            UserImage.SetImageBitmap(null);

            // The load callbacks post the visibility change through the row view: success hides
            // the initials, and an error keeps them visible.
            ImageService.Instance.LoadUrl(item.UserImageUrl)
              .Success(() =>
              {
                  ItemView.Post(() => TextCircleView.Visibility = ViewStates.Gone);
              })
              .Error(obj =>
              {
                  ItemView.Post(() => TextCircleView.Visibility = ViewStates.Visible);
              })
              .Transform(new CircleTransformation()).Into(UserImage);
        }
    }
}
