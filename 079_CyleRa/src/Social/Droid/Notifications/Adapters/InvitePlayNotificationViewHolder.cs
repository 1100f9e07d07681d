/*
 * Renders an invitation to play at a facility as a list row. Accept, decline, inviter-profile and
 * course-detail taps are forwarded to the bound item. Click handlers are attached once in the
 * constructor and use the item stored by the base SetUi. SetUi bolds the inviter's name at the
 * start of the title, fills the text fields and rating, and then loads two images: the inviter
 * avatar, shown as a circle with an initials fallback, and the facility picture.
 */
using Android.Graphics;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using FFImageLoading;
using FFImageLoading.Work;
using FFImageLoading.Transformations;
using Cylera.AmazingViews.Droid;
using CyleRa.Social.ViewModels.Notifications;

namespace CyleRa.Social.Droid.Notifications.Adapters
{
    public class InvitePlayNotificationViewHolder : NotificationViewHolder<InvitePlayNotificationItem>
    {
        #region Ui properties

        protected TextView Title => ItemView.FindViewById<TextView>(Resource.Id.invitationLabel);
        protected TextView Subtitle => ItemView.FindViewById<TextView>(Resource.Id.facilityName);
        protected TextView Time => ItemView.FindViewById<TextView>(Resource.Id.inviteTime);
        protected RatingBar RatingBar => ItemView.FindViewById<RatingBar>(Resource.Id.ratingBar);
        protected TextView Location => ItemView.FindViewById<TextView>(Resource.Id.inviteAddress);
        protected TextView Golfers => ItemView.FindViewById<TextView>(Resource.Id.inviteGolfers);
        protected Button AcceptBtn => ItemView.FindViewById<Button>(Resource.Id.acceptBtn);
        protected Button RejectBtn => ItemView.FindViewById<Button>(Resource.Id.declineBtn);
        protected new ImageView Image => ItemView.FindViewById<ImageView>(Resource.Id.userImage);
        protected ImageView FacilityImage => ItemView.FindViewById<ImageView>(Resource.Id.facilityImage);
        protected View InviterLayout => ItemView.FindViewById(Resource.Id.inviterLayout);
        protected TextCircleView InitialsCircleView => ItemView.FindViewById<TextCircleView>(Resource.Id.textCircleView);

        #endregion

        public InvitePlayNotificationViewHolder(View itemView) : base(itemView)
        {
            AcceptBtn.Click += delegate { item.Accept(); };
            RejectBtn.Click += delegate { item.Reject(); };
            InviterLayout.Click += delegate { item.ShowProfile(); };
            // Both the facility name and the facility image open the course details.
            Subtitle.Click += delegate { item.ShowCourseDetails(); };
            FacilityImage.Click += delegate { item.ShowCourseDetails(); };
        }

        public override void SetUi(InvitePlayNotificationItem item)
        {
            base.SetUi(item);
            // The bold span covers characters 0 to InviterName.Length, so the title must begin
            // with the inviter's name and be at least that long. For example, with the title "Ann
            // invited you" and the name "Ann", the first three characters become bold.
            var spannableString = new SpannableStringBuilder(item.Title);
            var boldFont = new StyleSpan(TypefaceStyle.Bold);
            spannableString.SetSpan(boldFont, 0, item.InviterName.Length, SpanTypes.InclusiveInclusive);
            Title.TextFormatted = spannableString;
            Subtitle.Text = item.FacilityName;
            Time.Text = item.FormattedDate;
            Location.Text = item.FormattedLocation;
            Golfers.Text = item.FormattedGolfers;
            RatingBar.Rating = item.Ratings;
            AcceptBtn.Text = item.AcceptActionTitle;

            // Both image views are reset before loading because the holder may have been showing
            // another invitation.
            Image.SetImageBitmap(null);
            InitialsCircleView.Visibility = ViewStates.Visible;
            InitialsCircleView.SetValue(item.FullNameInitials);

            if (!string.IsNullOrWhiteSpace(item.UserImageUrl))
            {
                // The initials circle is hidden only once the avatar arrives and is shown again if
                // loading fails. Both changes are posted to the row so they run on its UI thread.
                ImageService.Instance
                            .LoadUrl(item.UserImageUrl)
                            .Success(() => ItemView.Post(() => InitialsCircleView.Visibility = ViewStates.Gone))
                            .Error(_ => ItemView.Post(() => InitialsCircleView.Visibility = ViewStates.Visible))
                            .Transform(new CircleTransformation())
                            .Into(Image);
            }
            
            // The facility image has no placeholder, so it stays blank when the URL is blank or
            // loading fails.
            FacilityImage.SetImageBitmap(null);
            if (!string.IsNullOrWhiteSpace(item?.FacilityImageUrl))
            {
                ImageService.Instance
                            .LoadUrl(item.FacilityImageUrl)
                            .Into(FacilityImage);
            }
        }
    }
}
