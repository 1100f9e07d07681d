/*
 * Hosts the order history fragment in a toolbar layout. ShowOrderHistory packs the filter and
 * toolbar flags into intent extras, and OnCreate hands those extras to the fragment as its
 * arguments.
 */
using Android.App;
using Android.Content;
using Android.OS;
using CyleRa.Droid.Base;
using CyleRa.Droid.SmartPlay.OrderHistory;

namespace CyleRa.Droid.SmartPlay
{
    [Activity()]
    public class OrderHistoryActivity : BaseActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.layout_fragment_with_toolbar);

            var fragment = OrderHistoryFragment.NewInstance(true);
            // The FilterByActiveFacilityParam and ShowToolbarParam values put in by
            // ShowOrderHistory reach the fragment through this bundle.
            fragment.Arguments = Intent.Extras;

            // Replace leaves only this one fragment in fragmentContainer.
            SupportFragmentManager.BeginTransaction()
                            .Replace(Resource.Id.fragmentContainer, fragment)
                            .Commit();
        }
        public static void ShowOrderHistory(Context context, bool filterByActiveFacility = true, bool showToolbar = true)
        {
            var intent = new Intent(context, typeof(OrderHistoryActivity));
            intent.PutExtra("FilterByActiveFacilityParam", filterByActiveFacility);
            intent.PutExtra("ShowToolbarParam", showToolbar);
            context.StartActivity(intent);
        }
    }
}
