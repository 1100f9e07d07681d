using Android.App;
using Android.OS;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Util;
using CyleRa.Compete.Droid.Features.CoursePlay.Fragments;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Activities
{
    /// <summary>
    /// Hosts the active round's scoring settings (RoundScoringSettingsFragment); the intent's extras become the fragment's arguments.
    /// </summary>
    [Activity]
    public class RoundScoringSettingsActivity : BaseXActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.FragmentContainer);

            if (SupportFragmentManager == null)
            {
                ReportingUtil.ReportException(new System.Exception("SupportFragmentManager null in RoundScoringSettingsActivity.OnCreate"));
                return;
            }

            var fragment = new RoundScoringSettingsFragment();
            fragment.Arguments = Intent.Extras;
            SupportFragmentManager.BeginTransaction().Replace(Resource.Id.FragmentContainerLayout, fragment).Commit();
        }
    }
}
