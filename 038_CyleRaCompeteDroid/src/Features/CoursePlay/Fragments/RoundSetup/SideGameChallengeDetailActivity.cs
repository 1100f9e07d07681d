/*
 * Hosts the side game challenge detail fragment in a single-fragment container activity.
 * StartActivity puts the edit mode flag in an intent extra, and OnCreate hands all the intent
 * extras to the fragment as its arguments, where the base fragment reads the flag back.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using AndroidX.Fragment.App;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Util;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments.RoundSetup
{
    /// <summary>
    /// AdjustResize shrinks the window when the keyboard opens, which is the height change the
    /// fragment's global layout listener measures.
    /// </summary>
    [Activity(Theme = "@style/MyTheme.Base", WindowSoftInputMode = SoftInput.AdjustResize)]   

    public class SideGameChallengeDetailActivity: BaseXActivity
    {
        public static void StartActivity(Activity? activity, bool editMode=false)
        {
            var intent = new Intent(activity, typeof(SideGameChallengeDetailActivity));
            intent.PutExtra(BaseSideGameChallengeDetailFragment.EditModeParamName, editMode);
            activity?.StartActivity(intent);
        }

        protected override  void OnCreate(Bundle ? savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Droid.Resource.Layout.FragmentContainer);
            
            // Without a fragment manager, the error is reported and the activity stays on its
            // empty container.
            if (SupportFragmentManager == null)
            {
                var exception = new System.Exception("SupportFragmentManager null in SideGameChallengeDetailActivity.OnCreate");
                ReportingUtil.ReportException(exception);
                return;
            }
            var fragment = SideGameChallengeDetailFragment.NewInstance();
            fragment.Arguments = Intent.Extras;
            SupportFragmentManager.BeginTransaction().Replace(Droid.Resource.Id.FragmentContainerLayout, fragment).Commit();
        }

        public override void OnBackPressed()
        {
            base.OnBackPressed();
        }
    }
}
