/*
 * Fragment for writing a review. OnCreate restores the facility, review, date and
 * verified-purchaser values from the saved state or from the activity's arguments. GetViewModel
 * bundles them into a WriteReviewServiceInfo for a WriteReviewsViewModel. OnViewCreated styles the
 * toolbar, and ShowLoginView opens the login screen.
 */
using System;
using Android.OS;
using Android.Views;
using AndroidX.AppCompat.Widget;
using Cylera.Mobile.TeetimeResult.Droid;
using Cylera.Mobile.TeetimesResult.Providers;
using Cylera.Mobile.TeetimesResult.ViewModels.ViewModels.WriteReviews;
using CyleRa.Business;
using CyleRa.Business.Reviews;
using CyleRa.CoursePlay.Droid.Util;

namespace CyleRa.Droid.Reviews
{
    public class WriteReviewFragment : BaseWriteReviewFragment
    {
        protected long facilityId;
        protected long reviewId;
        protected DateTime? dateTime;
        protected bool? verifiedPurchaser;
        private Toolbar toolbar;

        public static WriteReviewFragment NewInstance()
        {
            return new WriteReviewFragment();
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            // When a saved bundle exists, its values are used even for keys it lacks; Arguments
            // are read only when savedInstanceState is null.
            facilityId = savedInstanceState?.GetLong("TagId") ?? Arguments.GetLong("TagId");
            reviewId = savedInstanceState?.GetLong("TagReviewId") ?? Arguments.GetLong("TagReviewId");
            verifiedPurchaser = savedInstanceState?.GetBoolean("TagVerifiedPurchaser") ?? Arguments.GetBoolean("TagVerifiedPurchaser");
            var ticks = savedInstanceState?.GetLong("TagDate") ?? Arguments.GetLong("TagDate");
            // Zero ticks means no date was passed, for example when Show skipped TagDate because
            // Date was null, so dateTime stays null.
            dateTime = ticks != 0 ? new DateTime(ticks) : (DateTime?)null;
            base.OnCreate(savedInstanceState);
        }

        public override BaseWriteReviewsViewModel GetViewModel()
        {
            // A review id absent from the bundle reads as 0 and is passed on as 0, not null; a
            // missing verified flag likewise becomes false.
            var info = new WriteReviewServiceInfo()
            {
                ReviewId = reviewId,
                FacilityId = facilityId,
                Date = dateTime,
                VerifiedPurchaser = verifiedPurchaser
            };
            return new WriteReviewsViewModel(this, info);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            toolbar = view.FindViewById<Toolbar>(Resource.Id.toolbar);
            ActivityUtil.SetPrimaryStylesWithToolBar(toolbar, Activity);
        }

        public override void ShowLoginView()
        {
            LoginActivity.Show(Context);
        }
    }
}
