/*
 * Hosts a round's golfer list and passes calls between its view model and the Android UI.
 * OnCreateView builds the RecyclerView, then creates and initializes the view model, which calls
 * back through the view-manager methods. UpdateUi puts in a fresh ManageGolfersAdapter, the Show
 * and Open methods launch the friend-picking, share, update-golfer and change-group activities,
 * and IsBusy toggles a spinner dialog. Host fragments plug in through UpdatePlayerCountAction and
 * ShowSideGamesAction. Friends picked in the friend list come back through a callback that stores
 * them on the view model for the group that asked.
 */
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.RecyclerView.Widget;
using Firebase.Crashlytics;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Base.ViewManagers;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Features.CoursePlay.Activities;
using CyleRa.Compete.Droid.Features.CoursePlay.Adapters;
using CyleRa.Compete.Droid.Features.Social.Friends;
using CyleRa.Compete.Droid.Fragments;
using CyleRa.Compete.Features.CoursePlay.ViewModels;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.Util;
using CyleRa.Services.Graph.Abstractions.V2.Models.Customer.SocialInteraction;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfOuting;
using System;
using System.Collections.Generic;
using ViewGroup = Android.Views.ViewGroup;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments.ModifyRound
{
    public class ManageGolfersFragment : BaseXFragment, IManageRoundGolfersViewManager
    {
        public RecyclerView RecyclerView { get; set; }
        public ManageRoundGolfersViewModel ViewModel { get; set; }
        public bool HideHeaders { get; set; }
        public Action <int> UpdatePlayerCountAction { get; set; }
        public Action ShowSideGamesAction { get; set; }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_manage_golfers, container, false);

            // UpdateUi reads RecyclerView, so the view must be set up before the view model is
            // created and can call back.
            SetupView(view);
            ViewModel = CreateViewModel();
            ViewModel.Initialize();

            return view;
        }

        /// <summary>
        /// Virtual so a subclass can supply a different view model; the fragment passes itself in
        /// as the view manager.
        /// </summary>
        protected virtual ManageRoundGolfersViewModel CreateViewModel()
        {
            return new ManageRoundGolfersViewModel(this);
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            ViewModel?.Dispose();
        }

        public virtual void SetUpdatePlayerCountAction(Action<int> updatePlayerCountAction)
        {
            UpdatePlayerCountAction = updatePlayerCountAction;
        }

        /// <summary>
        /// Stays true until the first OnResume, which skips reloading because OnCreateView has just
        /// initialized the view model.
        /// </summary>
        protected bool firstLaunch = true;
        public override void OnResume()
        {
            base.OnResume();
            if (!firstLaunch)
            {
                // Later resumes, such as coming back from an activity started here, reload the
                // data.
                ViewModel.ReloadData(false);
            }
            firstLaunch = false;
            if(ViewModel.ShowLoadingSpinner)
            {
                IsBusy(true);
                // Hides the spinner after 3000*4 = 12000 ms whatever the view model does, so on
                // this path the dialog is cleared by a fixed timer.
                new Handler(Looper.MainLooper).PostDelayed(() => IsBusy(false), 3000*4);
            }
        }

        public void UpdateUi(IList<ViewItem> groupViewItemList, bool forceUpdate = false)
        {
            // A new adapter is built on each call rather than the current one being updated, so
            // the whole list is redrawn from groupViewItemList.
            var adapter = new ManageGolfersAdapter(groupViewItemList);
            RecyclerView.SetAdapter(adapter);
            if(forceUpdate)
            {
                // Only forced updates report the view model's PlayerCount to the host, for example
                // to RoundSummarySetupFragment.UpdatePlayerCount.
                UpdatePlayerCountAction?.Invoke(ViewModel.PlayerCount);
            }
        }

        protected virtual void SetupView(View view)
        {
            RecyclerView = view.FindViewById<RecyclerView>(Resource.Id.recyclerView_scores);
            RecyclerView.SetLayoutManager(new LinearLayoutManager(Context));
            RecyclerView.SetItemAnimator(new DefaultItemAnimator());
        }

        public void ShowAddGolferView(
            IList<RecentSocialInteractionProfileEntryBase> playerList, 
            IList<RecentSocialInteractionProfileEntryBase> blockedPlayers,
            long groupId, 
            string title, 
            int selectionLimit, 
            string disclaimerText = null)
        {
            // groupId is captured in the callback so the golfers picked in the friend list go to
            // the group that opened it; the other arguments are passed through to the activity.
            GroupScoringFriendListActivity.ShowGroupScoringFriendListActivity(
                Activity, 
                playerList,
                blockedPlayers,
                selectionLimit, 
                title, 
                disclaimerText,
                (profileList) => OnFriendProfilesSelected(groupId, profileList));
        }

        public virtual void ShowShareRoundView()
        {
            ShareRoundActivity.Show(Activity);
        }

        public virtual void ShowSideGameView()
        {
            ShowSideGamesAction?.Invoke();
        }

        protected void OnFriendProfilesSelected(long groupId, IList<RecentSocialInteractionProfileEntryBase> golferProfiles)
        {
            // Stores the picks on the view model first, then refreshes the current adapter through
            // the base-class helper.
            ViewModel.SetGolfers(groupId, golferProfiles);
            RefreshViewAdapterSafely(RecyclerView);
        }

        public void IsBusy(bool isBusy)
        {
            // Shows or hides a spinner dialog tied to the host activity.
            IsBusySpinnerXDialogFragment.IsBusy(Activity, isBusy);
        }

        public void OpenRoundManageGolfers(RoundGolferItem golferItem)
        {
            RoundUpdateGolferActivity.Start(Activity, golferItem);
        }

        public void OpenChangeGroup(long currentGroupId,
            IList<GolfOutingRoundTeeGroup> groups,
            RecentSocialInteractionProfileEntryBase golferProfile,
            RoundGolferItem golferItem)
        {
            // Only golferItem is handed to the activity.
            ChangeGroupActivity.Start(Activity, golferItem);
        }
    }
}
