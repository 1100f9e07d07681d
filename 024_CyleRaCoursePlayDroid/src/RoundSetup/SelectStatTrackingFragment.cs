/*
 * Dialog that shows the stat-tracking options for the RoundSetupManager of the hosting activity.
 * The adapter writes choices straight into ScoringSettings, so nothing is saved on close.
 */
using Android.OS;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Cylera.Mobile.Services.Common.EventArguments;
using Newtonsoft.Json.Linq;
using CyleRa.CoursePlay.Droid.RoundSetup;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.CoursePlay.Droid.ViewHolders;
using CyleRa.CoursePlay.Scoring;
using CyleRa.CoursePlay.Service;
using CyleRa.CoursePlay.Service.RoundSetup;
using CyleRa.Mobile.AppStyle.Droid;
using CyleRa.Mobile.AppTheme.Droid;
using Android.Widget;

namespace CyleRa.CoursePlay.Droid.RoundSetup
{
    public class SelectStatTrackingFragment : HeaderRecyclerViewFragment
    {
        /// <summary>
        /// Resolved on each access; the hosting activity must implement IRoundSetupLocator or this
        /// throws NullReferenceException.
        /// </summary>
        protected virtual RoundSetupManager RoundSetupManager => (Activity as IRoundSetupLocator).RoundSetupManager;

        protected override void OnViewInflated(View view, TextView header, RecyclerView recyclerView)
        {
            header.Text = RoundSetupResource.StatTracking;
            recyclerView.SetLayoutManager(new LinearLayoutManager(recyclerView.Context));
            var viewAdapter = new SelectStatTrackingAdapter(RoundSetupManager);
            recyclerView.SetAdapter(viewAdapter);
        }
    }
}
