/*
 * A recycler row holder shows a customer's initials, an optional round photo and a name, and
 * raises SelectAction when the row is tapped. Each view property calls FindViewById on every
 * access and caches nothing.
 */
using System;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using FFImageLoading;
using FFImageLoading.Transformations;
using Cylera.AmazingViews.Droid;

namespace CyleRa.Compete.Droid.Common.Views
{
    public class CustomerProfileViewHolder : RecyclerView.ViewHolder
    {
        public TextCircleView UserProfileView => ItemView.FindViewById<TextCircleView>(
            Resource.Id.customer_profile_view);

        public ImageView ProfileImageView => ItemView.FindViewById<ImageView>(Resource.Id
                                                                                                       .customer_profile_image);
        public FrameLayout BadgeContainer => ItemView.FindViewById<FrameLayout>(Resource.Id.profile_badge_container);
        public TextView BadgeText => ItemView.FindViewById<TextView>(Resource.Id
                                                                                             .profile_badge_number_text);
        public ImageView BadgeImage => ItemView.FindViewById<ImageView>(Resource.Id
                                                                                                       .profile_badge_image);
                                                                                                       public TextView ProfileFullNameText => ItemView.FindViewById<TextView>(Resource.Id
                                                                                                                                                                            .profile_firstname_lastname);

        /// <summary>
        /// The adapter sets this on every bind, so a recycled row calls whichever item it was bound
        /// to last.
        /// </summary>
        public Action SelectAction { get; set; }

        public CustomerProfileViewHolder(View itemView) : base(itemView)
        {
            // The handler is attached once per holder and reads SelectAction only at click time.
            ItemView.Click += (e, s) => { SelectAction?.Invoke(); };
        }

        /// <summary>
        /// The initials are always set. The photo view is shown only for a non-blank URL, which is
        /// loaded with FFImageLoading and cropped to a circle; otherwise the photo view is hidden.
        /// </summary>
        public void SetImageProfile(string initials, string imageUrl)
        {
            UserProfileView.SetValue(initials);

            if (!string.IsNullOrWhiteSpace(imageUrl))
            {
                ProfileImageView.Visibility = ViewStates.Visible;

                ImageService
                    .Instance
                    .LoadUrl(imageUrl)
                    .Transform(new CircleTransformation())
                    .Into(ProfileImageView);
            }
            else
            {
                ProfileImageView.Visibility = ViewStates.Gone;
            }
        }
    }
}
