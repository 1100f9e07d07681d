using System;
using System.Collections.Generic;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.CoursePlay.Interfaces;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.CoursePlay.ViewModels;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Features.CoursePlay.ViewHolders;
using CyleRa.Compete.Droid.Fragments;
using CyleRa.Compete.Services.DataContainer.Interfaces;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Services.ScoringEngine.Interfaces;
using CyleRa.Compete.Util;
using CyleRa.Social.Media;
using IndexPath = CyleRa.Compete.Library.IndexPath;
using ViewGroup = Android.Views.ViewGroup;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments.RoundSetup
{
    /// <summary>
    /// Last round-setup step: the challenge types with their side games, the challenges picked so
    /// far, and the action that starts the round.
    /// </summary>
    public class SelectChallengesFragment : BaseXFragment, ISelectChallengesViewManager
    {
        protected SelectChallengesViewModel ViewModel;

        protected TextView PrimaryBtn;
        protected RecyclerView GroupsRecyclerView;
        protected LinearLayout SelectedContainer;
        protected ChallengeGroupsAdapter adapter;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_select_challenges, container, false);

            ViewModel = new SelectChallengesViewModel(
                this,
                Locator.Get<IRoundSetupService>(),
                Locator.Get<IRoundScoringService>(),
                Locator.Get<ISideGameChallengesService>(),
                Locator.Get<ICustomerProfileService>(),
                Locator.Get<IBitmapPhotoRepository>(),
                Locator.Get<IDataContainer>());

            view.FindViewById<TextView>(Resource.Id.title).Text = TextResource.ChallengeSectionTitle;
            view.FindViewById<TextView>(Resource.Id.description).Text = TextResource.ChallengeSectionDescription;
            PrimaryBtn = view.FindViewById<TextView>(Resource.Id.primaryActionButton);
            PrimaryBtn.Click += PrimaryBtnClick;
            SelectedContainer = view.FindViewById<LinearLayout>(Resource.Id.selectedChallengesContainer);

            GroupsRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.recyclerView_challenges);
            GroupsRecyclerView.SetLayoutManager(new LinearLayoutManager(Context, LinearLayoutManager.Vertical, false));
            adapter = new ChallengeGroupsAdapter();
            GroupsRecyclerView.SetAdapter(adapter);

            RefreshActionButton();
            return view;
        }

        public override void OnResume()
        {
            base.OnResume();
            ViewModel.ViewActivated();
        }

        public override void OnPause()
        {
            base.OnPause();
            ViewModel.ViewDeactivated();
        }

        protected void PrimaryBtnClick(object sender, EventArgs e)
        {
            ViewModel.PerformPrimaryAction();
        }

        protected void RefreshActionButton()
        {
            PrimaryBtn.Text = ViewModel.PrimaryActionText;
            PrimaryBtn.Enabled = ViewModel.PrimaryActionEnabled;
            PrimaryBtn.Visibility = ViewModel.PrimaryActionHidden ? ViewStates.Gone : ViewStates.Visible;
        }

        #region ISelectChallengesViewManager

        public void RefreshChallengeGroups()
        {
            adapter.LoadItems(ViewModel.ChallengeGroups);
        }

        /// <summary>
        /// The view model's path holds the group as its section and the side game as its item.
        /// </summary>
        public void RefreshSideGameItem(SideGameTemplateVariantItem sideGameItem, IndexPath indexPath)
        {
            var holder = GroupsRecyclerView.FindViewHolderForAdapterPosition(indexPath.Section) as ChallengesGroupViewHolder;
            holder?.ReloadCell(indexPath.Item);
        }

        public void RefreshSelectedChallengeItems()
        {
            SelectedContainer.RemoveAllViews();
            foreach (var challengeItem in ViewModel.SelectedChallengeItems)
            {
                var itemView = LayoutInflater.From(Context).Inflate(Resource.Layout.side_game_selected_holder, SelectedContainer, false);
                new SideGameSelectedViewHolder(itemView).SetUi(challengeItem);
                SelectedContainer.AddView(itemView);
            }

            RefreshActionButton();
        }

        public void ShowCreateChallengeDetail()
        {
            CreateChallengeDialogFragment.ShowCreateChallengeDialog(ChildFragmentManager);
        }

        /// <summary>
        /// This is the last setup step: the view model never continues past it.
        /// </summary>
        public void ContinueToNextSetupView()
        {
        }

        public void ContinueToActiveRoundView()
        {
            Locator.Get<IRoundStartController>().ContinueToRoundScoring();
            Activity?.Finish();
        }

        public void IsBusy(bool isBusy)
        {
            IsBusySpinnerXDialogFragment.IsBusy(Activity, isBusy);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            try
            {
                PrimaryBtn.Click -= PrimaryBtnClick;
            }
            catch { }
            ViewModel?.Dispose();
            ViewModel = null;
            base.Dispose(disposing);
        }

        /// <summary>
        /// One card per challenge type.
        /// </summary>
        protected class ChallengeGroupsAdapter : RecyclerView.Adapter
        {
            protected IList<SideGameChallengeGroup> groups;

            public override int ItemCount => groups?.Count ?? 0;

            public void LoadItems(IList<SideGameChallengeGroup> groups)
            {
                this.groups = groups;
                NotifyDataSetChanged();
            }

            public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
            {
                var view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.item_challenges_group, parent, false);
                return new ChallengesGroupViewHolder(view);
            }

            public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
            {
                (holder as ChallengesGroupViewHolder)?.SetUi(groups[position]);
            }
        }
    }
}
