using Android.App;
using Android.OS;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Util;
using CyleRa.Compete.Droid.Features.CoursePlay.Fragments.ModifyRound;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Activities
{
    /// <summary>
    /// Hosts changing the round's golfers and games (ModifyRoundFragment); the intent's extras become the fragment's arguments.
    /// </summary>
    [Activity]
    public class ModifyRoundActivity : BaseXActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.FragmentContainer);

            if (SupportFragmentManager == null)
            {
                ReportingUtil.ReportException(new System.Exception("SupportFragmentManager null in ModifyRoundActivity.OnCreate"));
                return;
            }

            var fragment = new ModifyRoundFragment();
            fragment.Arguments = Intent.Extras;
            SupportFragmentManager.BeginTransaction().Replace(Resource.Id.FragmentContainerLayout, fragment).Commit();
        }
    }
}
