/*
 * Shows one incoming friend request in a list row and routes the row's taps to the bound item's
 * Accept, Reject and ShowProfile. Handlers are attached once in the constructor and read the item
 * stored by the base SetUi, so they follow each new bind. SetUi fills the texts and first shows an
 * initials circle as a fallback. When a picture URL is present, it loads the picture as a circle
 * into the avatar view and hides the initials only after a successful load.
 */
using Android.Views;
using Android.Widget;
using FFImageLoading;
using FFImageLoading.Transformations;
using Cylera.AmazingViews.Droid;
using CyleRa.Social.ViewModels.Notifications;
using FFImageLoading.Work;

namespace CyleRa.Social.Droid.Notifications.Adapters
{
    public class FriendRequestNotificationViewHolder : NotificationViewHolder<FriendRequestNotificationItem>
    {
        #region Ui Properties

        protected TextView Title => ItemView.FindViewById<TextView>(Resource.Id.invitationLabel);
        protected TextView Subtitle => ItemView.FindViewById<TextView>(Resource.Id.inviteTime);
        protected TextView Time => ItemView.FindViewById<TextView>(Resource.Id.userHour);
        protected Button AcceptBtn => ItemView.FindViewById<Button>(Resource.Id.acceptBtn);
        protected Button RejectBtn => ItemView.FindViewById<Button>(Resource.Id.declineBtn);
        protected new ImageView Image => ItemView.FindViewById<ImageView>(Resource.Id.userImage);
        protected TextCircleView InitialsCircleView => ItemView.FindViewById<TextCircleView>(Resource.Id.textCircleView);
        protected View InviterLayout => ItemView.FindViewById(Resource.Id.inviterLayout);

        #endregion

        public FriendRequestNotificationViewHolder(View itemView) : base(itemView)
        {
            AcceptBtn.Click += delegate { item.Accept(); };
            RejectBtn.Click += delegate { item.Reject(); };
            InviterLayout.Click += delegate { item.ShowProfile(); };
            Title.Click += delegate { item.ShowProfile(); };
        }

        public override void SetUi(FriendRequestNotificationItem item)
        {
            base.SetUi(item);
            Title.Text = item.FullName;
            Subtitle.Text = item.Location;
            Time.Text = item.TimeAgo;
            
            // Clears the previous picture first because holders are reused. Without this, a
            // recycled row could keep showing another user's avatar while loading, or when this
            // item has no URL.
            Image.SetImageBitmap(null);
            InitialsCircleView.Visibility = ViewStates.Visible;
            InitialsCircleView.SetValue(item.FullNameInitials);

            // With a blank URL no load starts, and the initials stay visible.
            if (string.IsNullOrWhiteSpace(item.UserImageUrl)) return;
            
            // The success and error callbacks post their visibility changes to the row view, so
            // the changes run on its UI thread.
            ImageService.Instance
                               .LoadUrl(item.UserImageUrl)
                               .Success(
                                    () => ItemView.Post(() => InitialsCircleView.Visibility = ViewStates.Gone))
                               .Error(_ => ItemView.Post(() => InitialsCircleView.Visibility = ViewStates.Visible))
                               .Transform(new CircleTransformation())
                               .Into(Image);
        }
    }
}
