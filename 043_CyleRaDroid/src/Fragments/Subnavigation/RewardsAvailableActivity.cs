/*
 * Portrait-only activity that shows available rewards by passing a RewardsAvailableFragment
 * factory to the base class's SetFragment.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Support.V4.App;
using CyleRa.Droid.Base;

namespace CyleRa.Droid.Fragments.Subnavigation
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class RewardsAvailableActivity : BaseActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetFragment(() => new RewardsAvailableFragment());
        }
    }
}
