/*
 * Custom LinearLayout that shows an organizer's invitation to split a round's cost: initials in a
 * circle, a round avatar image and a sentence naming the organizer. Child views are looked up once
 * inflation finishes, so SetUi needs a view inflated from a layout that contains the three ids.
 */
using Android.Content;
using Android.Util;
using Android.Widget;

using FFImageLoading;
using FFImageLoading.Transformations;

using Cylera.AmazingViews.Droid;

using CyleRa.Business;
using CyleRa.Droid.Setup;
using CyleRa.Mobile.Models.DataContracts;
using CyleRa.Mobile.Social.ViewModels.ActivityFeed.Util;
using CyleRa.Social.Media;

namespace CyleRa.Droid.Social.Checkout
{
    public class InviteToPayView : LinearLayout
    {
        public TextCircleView TextCircleView { get; protected set; }
        public ImageView ImageView { get; protected set; }
        public TextView DetailsTextView { get; protected set; }

        public InviteToPayView(Context context) : base(context)
        {
        }

        public InviteToPayView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public InviteToPayView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
        }

        /// <summary>
        /// Sealed so subclasses cannot skip the lookup. They override SetupView instead, which runs
        /// only after the children exist.
        /// </summary>
        protected sealed override void OnFinishInflate()
        {
            base.OnFinishInflate();
            SetupView();
        }

        protected virtual void SetupView()
        {
            TextCircleView = FindViewById<TextCircleView>(Resource.Id.invite_to_pay_view_textcircle);
            ImageView = FindViewById<ImageView>(Resource.Id.invite_to_pay_view_image);
            DetailsTextView = FindViewById<TextView>(Resource.Id.invite_to_pay_view_details);
        }

        public void SetUi(OrganizerProfile profile)
        {
            // Null name parts become empty strings before trimming. For example, FirstName "Ana"
            // with LastName null gives "Ana ", trimmed to "Ana", and a null profile gives "".
            var name = (profile?.FirstName + " " + profile?.LastName).Trim();
            var nameInitials = ResourceUtil.GetNameInitials(name);
            var details = $"{name} has invited you to play and split the cost for this round.";

            var bitmapHelper = Locator.Get<IBitmapPhotoRepository>();
            // Without a profile there is no avatar URL, so only the initials are shown.
            var avatarImageUrl = profile == null ? null : bitmapHelper.GetPhotoWebUrl(profile.AvatarUrl);

            // Initials are set only when non-empty, and the image is loaded only for a non-empty
            // URL. Otherwise the circle and image keep whatever they showed before.
            if (!string.IsNullOrEmpty(nameInitials))
            {
                TextCircleView.SetValue(nameInitials);
            }

            if (!string.IsNullOrEmpty(avatarImageUrl))
            {
                // The avatar is cropped to a circle while loading and then placed into ImageView.
                ImageService.Instance
                    .LoadUrl(avatarImageUrl)
                    .Transform(new CircleTransformation())
                    .Into(ImageView);
            }

            DetailsTextView.Text = details;
        }

    }
}
