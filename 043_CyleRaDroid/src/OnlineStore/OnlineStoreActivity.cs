/*
 * Hosts the online store fragment under a toolbar titled "Online Store". Show starts the activity
 * with the default tab index and the facility ids as extras. OnCreate passes all of these extras
 * to the fragment as Arguments. Back presses are ignored while the newest fragment is a membership
 * confirmation. Otherwise they pop the fragment back stack, or close the activity when that stack
 * is empty.
 */
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using AndroidX.Fragment.App;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.Droid.Base;
using CyleRa.Droid.OnlineStore.Fragments;
using CyleRa.Droid.OnlineStore.Fragments.Membership;

namespace CyleRa.Droid.OnlineStore
{
    [Activity]
    public class OnlineStoreActivity : BaseActivity
    {
        public AndroidX.AppCompat.Widget.Toolbar Toolbar;
        public override int FragmentContainerId => Resource.Id.fragment_container;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.base_container_mvp);
            Toolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            SetScreenTitle("Online Store");
            // A new fragment built from the intent is placed only on a first create. After the
            // activity is recreated the screens the system has restored are kept.
            if (this.SupportFragmentManager.FindFragmentById(FragmentContainerId) == null)
            {
                SupportFragmentManager.BeginTransaction()
                    .Add(FragmentContainerId, new OnlineStoreFragment() { Arguments = Intent.Extras }).Commit();
            }
            else if (savedInstanceState == null)
            {
                SupportFragmentManager.BeginTransaction().Replace(FragmentContainerId, new OnlineStoreFragment() { Arguments = Intent.Extras }).Commit();
            }
            ActivityUtil.SetPrimaryStylesWithToolBar(Toolbar, this);
        }

        public static void Show(Context context, int activeTabIndex, IEnumerable<int> facilityIds)
        {
            var intent = new Intent(context, typeof(OnlineStoreActivity));
            intent.PutExtra("ActiveTabByDefaultKey", activeTabIndex);
            // A null sequence is stored as a null array extra; otherwise the ids are copied into
            // an int array.
            intent.PutExtra("FacilityIdsKey", facilityIds?.ToArray());
            context.StartActivity(intent);
        }

        public override void OnBackPressed()
        {
            var manager = SupportFragmentManager;
            // The last entry in Fragments is taken as the top screen. When it is a membership
            // confirmation, back does nothing, so the user cannot return to the order steps.
            var isConfirmationFragment = manager?.Fragments?.LastOrDefault() is Fragments.Membership.MembershipsConfirmationFragment;
            if (isConfirmationFragment) return;

            // Fragments pushed on the back stack are popped one at a time before the activity
            // itself handles back.
            if (manager.BackStackEntryCount > 0)
            {
                manager.PopBackStack();
            }
            else
            {
                base.OnBackPressed();
            }
        }
    }
}
