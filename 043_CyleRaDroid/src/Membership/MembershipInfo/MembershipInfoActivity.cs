/*
 * Hosts the membership info screen: Show launches the activity, and OnCreate inflates its layout,
 * sets the title and toolbar styling, and places a fresh membership info fragment in the
 * container.
 */
using Android.App;
using Android.Content;
using Android.OS;
using AndroidX.AppCompat.Widget;
using CyleRa.Business.Resources;
using CyleRa.Droid.Base;
using CyleRa.Droid.Util;

namespace CyleRa.Droid.Membership.MembershipInfo
{
    [Activity(Label = "MembershipInfoActivity")]
    public class MembershipInfoActivity : CourseAppsBaseActivity
    {
        public override int FragmentContainerId => Resource.Id.membershipInfoFragment;

        public Toolbar Toolbar;
        /// <summary>
        /// NewTask lets this start from a context that is not an activity, such as an application
        /// context.
        /// </summary>
        public static void Show(Context context)
        {
            var intent = new Intent(context, typeof(MembershipInfoActivity));
            intent.AddFlags(Android.Content.ActivityFlags.NewTask);
            context.StartActivity(intent);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.membership_info_activity);

            Toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            var fragment = MembershipInfoFragment.NewInstance();
            SetScreenTitle(CourseAppsResources.MembershipInfoTitle);
            // An empty container gets the fragment added; after recreation a restored fragment is
            // already there, and it is replaced by the new instance so only one remains.
            if (SupportFragmentManager.FindFragmentById(FragmentContainerId) == null)
            {
                SupportFragmentManager.BeginTransaction().Add(FragmentContainerId, fragment).Commit();
            }
            else
            {
                SupportFragmentManager.BeginTransaction().Replace(FragmentContainerId, fragment).Commit();
            }

            ActivityUtil.SetPrimaryStylesWithToolBar(Toolbar, this);
        }
    }

}
