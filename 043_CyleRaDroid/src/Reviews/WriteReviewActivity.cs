/*
 * Opens the review-writing screen. Show packs a facility id, plus whichever of the review id, date
 * and verified-purchaser flag are present, into an Intent. OnCreate passes those extras unchanged
 * as arguments to a new WriteReviewFragment in the single-fragment layout.
 */
using Android.App;
using Android.Content;
using Android.OS;
using CyleRa.Droid.Base;
using Cylera.Mobile.TeetimesResult.Providers;
using Cylera.Mobile.TeetimeResult.Droid;

namespace CyleRa.Droid.Reviews
{
    [Activity]
    public class WriteReviewActivity : BaseActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.SingleFragment);
            var frag = WriteReviewFragment.NewInstance();
            // The fragment reads the same Tag keys from these extras, so the keys here and in Show
            // must match.
            frag.Arguments = Intent.Extras;

            SupportFragmentManager.BeginTransaction()
                .Replace(Resource.Id.inner_container, frag)
                .Commit();
        }
        public static void Show(Context context, WriteReviewServiceInfo info)
        {
            var intent = new Intent(context, typeof(WriteReviewActivity));
            intent.PutExtra("TagId", info.FacilityId);
            if (info.ReviewId.HasValue)
            {
                intent.PutExtra("TagReviewId", info.ReviewId.Value);
            }

            if (info.Date.HasValue)
            {
                // The date is stored as ticks, and the fragment treats 0 ticks as no date.
                intent.PutExtra("TagDate", info.Date.Value.Ticks);
            }

            if (info.VerifiedPurchaser.HasValue)
            {
                intent.PutExtra("TagVerifiedPurchaser", info.VerifiedPurchaser.Value);
            }

            context.StartActivity(intent);
        }
    }
}
