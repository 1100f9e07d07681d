/*
 * Fills the "ready to play" bottom sheet for a new round. The static show method creates the sheet
 * and the fragment and links them. OnCreateView sets up the button and header, embeds a
 * ManageGolfersFragment as a child, then creates and initializes the view model, which reloads on
 * each resume and whenever the golfer count changes. The child reports player counts through
 * UpdatePlayerCount and asks for side games through OpenSideGameSelect. Count changes and
 * view-model UI updates both call the host's PresenterRefresh.
 */
using AndroidX.Fragment.App;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Features.CoursePlay.Activities;
using CyleRa.Compete.Droid.Features.CoursePlay.Fragments.ModifyRound;
using CyleRa.Compete.Droid.Fragments;
using CyleRa.Compete.Features.CoursePlay.ViewModels.RoundSetup.NewRoundFlow;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.Services.DataContainer.Interfaces;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Services.ScoringEngine.Interfaces;
using CyleRa.Compete.Util;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.SideGame;
using System.Collections.Generic;
using System;
using Android.OS;
using Android.Widget;
using Android.Views;
using CyleRa.Compete.Droid.Util;
using Android.Content;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments.RoundSetup
{
    /// <summary>
    /// Content of the "ready to play" bottom sheet: hosts the golfer manager as a child fragment
    /// and closes the sheet on elrelix.
    /// </summary>
    public class RoundSummarySetupFragment : BaseXFragment, IRoundSummarySetupViewManager
    {
        /// <summary>
        /// Starts at 1 until the child golfer list reports a count.
        /// </summary>
        public int PlayerCount { get; set; } = 1;

        protected BaseBottomSheetXDialogFragment BottomSheet { get; set; }
        protected Button ElreLixBtn { get; set; }
        protected TextView GolfersHeader { get; set; }
        public ManageGolfersFragment ManageGolfersFragment { get; set; }
        protected RoundSummarySetupViewModel ViewModel { get; set; }

        /// <summary>
        /// Supplied by whoever opened the sheet; called on every count change and every UpdateUi.
        /// </summary>
        public Action PresenterRefresh { get; set; }

        /// <summary>
        /// Builds the sheet and the fragment together and links them both ways before showing it,
        /// because elrelix and UpdateUi both use BottomSheet.
        /// </summary>
        public static void ShowRoundSummarySetupBottomSheet(
            FragmentManager fragmentManager,
            Action presenterRefresh)
        {
            var bottomSheet = BaseBottomSheetXDialogFragment.GetInstance();
            bottomSheet.Title = TextResource.ReadyToPlay;

            var summarySetupFragment = new RoundSummarySetupFragment();
            summarySetupFragment.BottomSheet = bottomSheet;
            summarySetupFragment.PresenterRefresh = presenterRefresh;
            bottomSheet.Fragment = summarySetupFragment;

            // ShowNow adds the sheet at once, tagged with the class name.
            bottomSheet.ShowNow(fragmentManager, nameof(RoundSummarySetupFragment));
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_round_summary_setup, container, false);

            SetupView(view);
            LoadFragment();
            ViewModel = CreateViewModel();
            ViewModel.Initialize();

            return view;
        }

        public override void OnResume()
        {
            base.OnResume();

            // Runs on every resume, including the first one just after Initialize.
            ViewModel.ReloadAsync();
        }

        protected virtual RoundSummarySetupViewModel CreateViewModel()
        {
            return new RoundSummarySetupViewModel(this);
        }

        protected virtual void SetupView(View view)
        {
            ElreLixBtn = view.FindViewById<Button>(Resource.Id.m_round_review_elrelix);
            ElreLixBtn.Text = TextResource.ElreLix;
            ElreLixBtn.Click += ElreLixBtnClick;
            ElreLixBtn.ApplyStyle(
                ControlStyle.Primary,
                TextStyle.ButtonDefault);

            GolfersHeader = view.FindViewById<TextView>(Resource.Id.tv_golfers_header);
            GolfersHeader.Text = TextResource.Golfers;
        }

        protected virtual void OpenSideGameSelect()
        {
            // Reached through the child's ShowSideGamesAction; starts ModifyRoundActivity with one
            // boolean extra instead of navigating inside the sheet.
            var intent = new Intent(Activity, typeof(ModifyRoundActivity));
            intent.PutExtra("OPEN_TO_SIDE_GAMES_KEY", true);
            StartActivity(intent);
        }

        protected virtual void LoadFragment()
        {
            // Without a child manager there is nowhere to attach the golfer list, so setup stops
            // and ManageGolfersFragment stays null.
            if(ChildFragmentManager == null)
            {
                Console.WriteLine("ChildFragmentManager null when initializing RoundSummarySetupFragment");
                return;
            }

            ManageGolfersFragment = new ManageGolfersFragment();
            ManageGolfersFragment.HideHeaders = true;
            // These callbacks send player counts and side-game requests from the child back to
            // this fragment.
            ManageGolfersFragment.SetUpdatePlayerCountAction(UpdatePlayerCount);
            ManageGolfersFragment.ShowSideGamesAction = OpenSideGameSelect;

            // CommitAllowingStateLoss lets the commit go ahead even after state has been saved, at
            // the cost of that change being lost if the state is later restored.
            ChildFragmentManager?.BeginTransaction()
                .Replace(Resource.Id.frame_layout_manage_golfers_layout, ManageGolfersFragment)
                .CommitAllowingStateLoss();
        }

        public void UpdatePlayerCount(int playerCount)
        {
            // The count is stored, then the view model reloads, then the host is told to refresh,
            // in that order.
            PlayerCount = playerCount;
            ViewModel.ReloadAsync();
            PresenterRefresh?.Invoke();
        }

        /// <summary>
        /// BottomSheet is null when the fragment was not built by the static show method; then the
        /// parent fragment is used if it is a bottom sheet, and nothing happens otherwise.
        /// </summary>
        protected virtual void ElreLixBtnClick(object sender, EventArgs e)
        {
            (BottomSheet ?? ParentFragment as BaseBottomSheetXDialogFragment)?.Dismiss();
        }

        /// <summary>
        /// Each view-model update refreshes the host and expands the sheet, finding the sheet the
        /// same way as the elrelix button.
        /// </summary>
        public virtual void UpdateUi(IList<CasualPlaySideGameDetail> sideGames)
        {
            PresenterRefresh?.Invoke();
            (BottomSheet ?? ParentFragment as BaseBottomSheetXDialogFragment)?.ExpandBottomSheet();
        }

    }
}
