/*
 * Draws one selected invitee: first name and a round picture that falls back to an initials
 * circle. Initialize wires a tap on the whole cell to the current item's InvokedInvite. SetUi
 * stores the item that the tap will use, so before the first SetUi a tap does nothing.
 */
using Android.Annotation;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using FFImageLoading;
using FFImageLoading.Transformations;
using FFImageLoading.Views;
using Cylera.AmazingViews.Droid;
using CyleRa.Social.ViewModels.Friends;
using AndroidX.RecyclerView.Widget;

namespace CyleRa.Social.Droid.Friends.Adapters.ViewHolders
{
    public class FriendInviteSelectedViewHolder : RecyclerView.ViewHolder
    {
        FriendItem item;

        public ImageView UserImage => ItemView.FindViewById<ImageView>(Resource.Id.image);

        public TextView NameProfile => ItemView.FindViewById<TextView>(Resource.Id.textView);

        public TextCircleView TextCircleView => ItemView.FindViewById<TextCircleView>(Resource.Id.textCircleView);

        public FriendInviteSelectedViewHolder(View view) : base(view)
        {
        }

        public virtual void Initialize()
        {
            ItemView.Click += (s, a) => item?.InvokedInvite();
        }

        public virtual void Animate()
        {
        }

        public virtual void SetUi(FriendItem item)
        {
            this.item = item;
            NameProfile.Text = item.FullNameFirstName;

            AddImageCircle();
        }

        protected virtual void AddImageCircle()
        {
            // Reset to initials and an empty bitmap before loading, so a recycled cell does not
            // keep the previous invitee's picture. Success posts hiding the initials, and an error
            // posts showing them.
            TextCircleView.SetValue(item.FullNameInitials);
            TextCircleView.Visibility = ViewStates.Visible;
            UserImage.SetImageBitmap(null);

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
