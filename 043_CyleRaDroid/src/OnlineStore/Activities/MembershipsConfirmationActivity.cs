/*
 * Two activities each show an order confirmation screen inside the shared base container layout.
 * OnCreate sets the layout, finds the toolbar, puts a confirmation fragment into the container and
 * then styles the toolbar. The static Show methods build an intent with IsOrderHistory, OrderId
 * and FacilityId extras and start the activity. The membership screen passes the whole extras
 * bundle to its fragment as Arguments. The gift certificate screen reads OrderId and FacilityId
 * itself and sets them as fragment properties.
 */
using Android.App;
using Android.Content;
using Android.OS;
using CyleRa.Business.Services.Features;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.Droid.Base;
using CyleRa.Droid.OnlineStore.Fragments;
using CyleRa.Droid.OnlineStore.Fragments.Membership;

namespace CyleRa.Droid.OnlineStore.Activities
{
    [Activity]
    public class MembershipsConfirmationActivity : BaseActivity
    {
        public AndroidX.AppCompat.Widget.Toolbar Toolbar;
        public override int FragmentContainerId => Resource.Id.fragment_container;

        /// <summary>
        /// Resolved from Business.Locator on each read; the result is not cached in the activity.
        /// </summary>
        protected IFeatureService FeatureService => Business.Locator.Get<IFeatureService>();

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.base_container_mvp);
            Toolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            // An empty container gets the fragment added. Otherwise, for example after recreation,
            // a new fragment replaces whatever was restored, so the screen is rebuilt from the
            // intent extras.
            if (this.SupportFragmentManager.FindFragmentById(FragmentContainerId) == null)
            {
                SupportFragmentManager.BeginTransaction()
                    .Add(FragmentContainerId, new MembershipsConfirmationFragment() { Arguments = Intent.Extras }).Commit();
            }
            else
            {
                SupportFragmentManager.BeginTransaction().Replace(FragmentContainerId, new MembershipsConfirmationFragment() { Arguments = Intent.Extras }).Commit();
            }
            // The toolbar is styled after the fragment transaction has been committed.
            ActivityUtil.SetPrimaryStylesWithToolBar(Toolbar, this);
        }

        /// <summary>
        /// The extra keys written here are the strings the receiving side reads back.
        /// GiftCertificatesConfirmationActivity reads "OrderId" and "FacilityId" by the same names.
        /// </summary>
        public static void Show(
        Context context, 
            string orderId,
            int facilityId,
            bool isOrderHistory = false)
        {
            var intent = new Intent(context, typeof(MembershipsConfirmationActivity));
            intent.PutExtra("IsOrderHistory", isOrderHistory);
            intent.PutExtra("OrderId", orderId);
            intent.PutExtra("FacilityId", facilityId);
            context.StartActivity(intent);
        }
    }

    [Activity(Label = "GiftCertificatesConfirmationActivity")]
    public class GiftCertificatesConfirmationActivity : BaseActivity
    {
        public AndroidX.AppCompat.Widget.Toolbar Toolbar;
        public override int FragmentContainerId => Resource.Id.fragment_container;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.base_container_mvp);
            Toolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            // Reading assumes the intent carries extras. With Bundle defaults, a missing OrderId
            // gives null and a missing FacilityId gives 0.
            var orderId = Intent.Extras.GetString("OrderId");
            var facilityId = Intent.Extras.GetInt("FacilityId");

            // Same add-or-replace choice as the membership screen. Here the fragment gets the two
            // values as properties, not as a Bundle.
            if (this.SupportFragmentManager.FindFragmentById(FragmentContainerId) == null)
            {
                SupportFragmentManager.BeginTransaction()
                    .Add(FragmentContainerId,
                        new OnlineStore.Fragments.GiftCertificates.GiftCertificatesConfirmationFragment()
                        {
                            OrderId = orderId,
                            FacilityId = facilityId
                        }).Commit();
            }
            else
            {
                SupportFragmentManager.BeginTransaction().Replace(FragmentContainerId, new Fragments.GiftCertificates.GiftCertificatesConfirmationFragment()
                {
                    OrderId = orderId,
                    FacilityId = facilityId
                }).Commit();
            }
            ActivityUtil.SetPrimaryStylesWithToolBar(Toolbar, this);
        }

        public static void Show(
            Context context,
            string orderId,
            int facilityId,
            bool isOrderHistory = false)
        {
            // Puts IsOrderHistory in the extras as well, though OnCreate here reads only OrderId
            // and FacilityId.
            var intent = new Intent(context, typeof(GiftCertificatesConfirmationActivity));
            intent.PutExtra("IsOrderHistory", isOrderHistory);
            intent.PutExtra("OrderId", orderId);
            intent.PutExtra("FacilityId", facilityId);
            context.StartActivity(intent);
        }
    }
}
