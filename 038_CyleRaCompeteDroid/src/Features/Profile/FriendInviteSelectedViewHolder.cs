/*
 * Shows one invited friend: the name, a round photo loaded from a URL with an initials circle as
 * fallback, and a small badge for the invite status. The adapter calls Initialize once when the
 * holder is created and SetUi on every bind. The click handler reads the item field, so it acts on
 * the most recently bound item.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using FFImageLoading;
using FFImageLoading.Transformations;
using Cylera.Social.Model;
using CyleRa.Social.ViewModels.Friends;
using Cylera.AmazingViews.Droid;

namespace CyleRa.Compete.Droid.Features.Profile
{
    public class FriendInviteSelectedViewHolder : RecyclerView.ViewHolder
    {
        protected FriendItem item;

        /// <summary>
        /// These lookups run FindViewById on every access rather than caching the views.
        /// </summary>
        protected ImageView Image => ItemView.FindViewById<ImageView>(Resource.Id.imgProfile);
        protected ImageView StatusImg => ItemView.FindViewById<ImageView>(Resource.Id.imgStatus);
        protected TextView Name => ItemView.FindViewById<TextView>(Resource.Id.name);
        protected TextCircleView TextCircle => ItemView.FindViewById<TextCircleView>(Resource.Id.TextCircle);

        public FriendInviteSelectedViewHolder(View itemView) : base(itemView)
        {
        }

        public virtual void Animate()
        {
            var animator = Android.Animation.ObjectAnimator.OfFloat(ItemView, "alpha", 0f, 1f);
            animator.SetDuration(500);
            animator.Start();
        }

        public virtual void Initialize()
        {
            // Tapping the row opens details for whichever item is bound at that moment; before the
            // first bind the null item makes the tap do nothing.
            ItemView.Click += (a, c) => item?.ShowFriendDetails();
        }

        public virtual void SetUi(FriendItem item)
        {
            this.item = item;
            // item must not be null here, because FullName is read directly.
            Name.Text = item.FullName;

            AddImageCircle();
            AddStatusImage();
        }

        protected virtual void AddImageCircle()
        {
            TextCircle.SetValue(item.FullNameInitials);
            TextCircle.Visibility = ViewStates.Visible;

            // Clearing both images first stops a recycled row from briefly showing the previous
            // friend's pictures while the new photo loads.
            Image.SetImageBitmap(null);
            StatusImg.SetImageBitmap(null);

            ImageService.Instance.LoadUrl(item.UserImageUrl)
                         .Success(() =>
                         {
                             // Post runs the change on the view's UI thread. The initials circle
                             // hides once the photo arrives and stays visible if loading fails.
                             ItemView.Post(() => TextCircle.Visibility = ViewStates.Gone);
                         })
                         .Error((obj) =>
                         {
                             ItemView.Post(() => TextCircle.Visibility = ViewStates.Visible);
                         })
                         .Transform(new CircleTransformation())
                         .Into(Image);
        }

        protected virtual void AddStatusImage()
        {
            StatusImg.Visibility = ViewStates.Visible;
            if (item != null)
            {
                // Accepted, Declined and Invited each get their own coloured circle and icon; any
                // other status hides the badge.
                switch (item.InviteStatus)
                {
                    case ReservationInviteStatus.Accepted:
                        StatusImg.SetBackgroundResource(Resource.Drawable.greenCircleBg);
                        StatusImg.SetImageResource(Resource.Drawable.whiteCheck);
                        break;
                    case ReservationInviteStatus.Declined:
                        StatusImg.SetBackgroundResource(Resource.Drawable.redCircleBg);
                        StatusImg.SetImageResource(Resource.Drawable.exclamation);
                        break;
                    case ReservationInviteStatus.Invited:
                        StatusImg.SetBackgroundResource(Resource.Drawable.yellowCircleBg);
                        StatusImg.SetImageResource(Resource.Drawable.clock);
                        break;
                    default:
                        StatusImg.Visibility = ViewStates.Gone;
                        break;
                }
            }
            else
            {
                StatusImg.SetBackgroundResource(Resource.Drawable.yellowCircleBg);
                StatusImg.SetImageResource(Resource.Drawable.add_blank);
            }
        }
    }
}
