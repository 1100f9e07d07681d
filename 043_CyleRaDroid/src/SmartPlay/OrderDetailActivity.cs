using Android.App;
using Android.Content;
using Android.OS;
using CyleRa.Droid.Base;

namespace CyleRa.Droid.SmartPlay
{
    /// <summary>
    /// Hosts the order detail screen; the order, its facility and whether it is shown as the
    /// confirmation of a purchase just made travel as the extras the fragment reads.
    /// </summary>
    [Activity()]
    public class OrderDetailActivity : BaseActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.layout_fragment_with_toolbar);

            var fragment = OrderDetailFragment.NewInstance();
            fragment.Arguments = Intent.Extras;

            SupportFragmentManager.BeginTransaction()
                            .Replace(Resource.Id.fragmentContainer, fragment)
                            .Commit();
        }

        public static void ShowOrderDetail(Context context, string orderId, long facilityId, bool confirmation)
        {
            var intent = new Intent(context, typeof(OrderDetailActivity));
            intent.PutExtra("OrderId", orderId);
            intent.PutExtra("FacilityId", facilityId);
            intent.PutExtra("Confirmation", confirmation);
            context.StartActivity(intent);
        }
    }
}
