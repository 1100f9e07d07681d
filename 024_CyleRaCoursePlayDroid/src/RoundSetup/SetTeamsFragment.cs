/*
 * Dialog headed with the team 1 selection prompt; it fills its list with a SetTeamsAdapter built
 * on the RoundSetupManager of the hosting activity.
 */
using Android.OS;
using Android.Views;
using AndroidX.Core.Content;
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
    public class SetTeamsFragment : HeaderRecyclerViewFragment
    {
        /// <summary>
        /// The hosting activity must implement IRoundSetupLocator; otherwise the cast yields null
        /// and the access throws NullReferenceException.
        /// </summary>
        internal virtual RoundSetupManager RoundSetupManager => 
            (Activity as IRoundSetupLocator).RoundSetupManager;

        protected override void OnViewInflated(View view, TextView header, RecyclerView recyclerView)
        {
            header.Text = RoundSetupResource.SelectTeam1;
            recyclerView.SetLayoutManager(new LinearLayoutManager(recyclerView.Context));
            var viewAdapter = new SetTeamsAdapter(RoundSetupManager);
            recyclerView.SetAdapter(viewAdapter);
        }
    }
}
