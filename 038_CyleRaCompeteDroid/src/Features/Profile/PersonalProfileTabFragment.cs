using System.Collections.Generic;
using Android.OS;
using Android.Views;
using Android.Widget;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Fragments;
using CyleRa.Compete.Features.Profile;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Services.Graph.Abstractions.V2.Contracts.Scoring;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound;

namespace CyleRa.Compete.Droid.Features.Profile
{
    /// <summary>
    /// The profile tab of the player's own profile: the recent finalized rounds, one row each
    /// (course and gross score), oldest first.
    /// </summary>
    public class PersonalProfileTabFragment : BaseXFragment, ICompetePersonalProfileTabViewManager
    {
        protected CompetePersonalProfileTabViewModel ViewModel { get; set; }
        protected LinearLayout RecentRounds { get; set; }

        public static PersonalProfileTabFragment NewInstance() => new PersonalProfileTabFragment();

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_personal_profile_tab, container, false);
            RecentRounds = view.FindViewById<LinearLayout>(Resource.Id.linearLayoutRecentRounds);

            ViewModel = new CompetePersonalProfileTabViewModel(this, Locator.Get<IPlayerRoundsService>(), Locator.Get<IPlayerRoundStatsService>());
            ViewModel.Initilize();
            ViewModel.Load();

            return view;
        }

        public virtual void LoadScoringData(GetPlayerRoundStatsSummaryResponse statsSummary, List<PlayerRoundSummary> recentRounds)
        {
            RecentRounds.RemoveAllViews();
            foreach (var round in recentRounds ?? new List<PlayerRoundSummary>())
            {
                RecentRounds.AddView(new TextView(Context) { Text = $"{round.GolfCourse?.CourseName} {round.TotalGrossStrokes}" });
            }
        }

        public virtual void IsBusy(bool isBusy)
        {
            IsBusySpinnerXDialogFragment.IsBusy(Activity, isBusy);
        }
    }
}
