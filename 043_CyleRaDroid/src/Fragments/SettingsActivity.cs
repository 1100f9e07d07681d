/*
 * Hosts SettingsFragment in a single-fragment layout. OnCreate sets the content view, installs the
 * fragment through a factory, and then applies the toolbar styles.
 */
using Android.App;
using Android.OS;
using CyleRa.Business;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.Droid.Base;

namespace CyleRa.Droid.Fragments
{
    [Activity]
    public class SettingsActivity : BaseActivity
    {
        public override int FragmentContainerId => Resource.Id.fragment_container;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_single_fragment);
            SetFragment(() => new SettingsFragment());
            ActivityUtil.SetPrimaryStylesWithToolBar(null, this);
        }
    }
}
