using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.Competitions.ViewManagers;
using CyleRa.Compete.Competitions.ViewModels;
using CyleRa.Compete.Droid.Account;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Features.Competitions.Create;
using CyleRa.Compete.Droid.Features.Competitions.Leaderboard;
using CyleRa.Compete.Droid.Fragments;
using CyleRa.Compete.Navigation.Models;
using Xamarin.BadgeView;
using ViewGroup = Android.Views.ViewGroup;

namespace CyleRa.Compete.Droid.Features.Competitions
{
    /// <summary>
    /// The competitions home: the signed-in golfer's name, the invites button with its unseen
    /// count, and the rows of CompetitionsViewModel (own and nearby competitions, search, join by
    /// code, create); each row's action opens its screen.
    /// </summary>
    public abstract class BaseCompetitionsFragment : BaseXFragment, ICompetitionsViewManager
    {
        protected CompetitionsViewModel viewModel;
        protected CompetitionHomeAdapter adapter;
        protected BadgeView notificationsBadge;

        protected RecyclerView RecyclerView => View?.FindViewById<RecyclerView>(Resource.Id.competitions_list);
        protected TextView UserNameText => View?.FindViewById<TextView>(Resource.Id.competitions_user_name);
        protected TextView LoginButton => View?.FindViewById<TextView>(Resource.Id.competitions_login_btn);
        protected TextView InvitesButton => View?.FindViewById<TextView>(Resource.Id.competitions_invites_btn);

        public abstract CompetitionsViewModel CreateViewModel();

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_competitions, container, false);
            viewModel = CreateViewModel();
            viewModel.Initialize();
            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            adapter = new CompetitionHomeAdapter();
            RecyclerView.SetLayoutManager(new LinearLayoutManager(Context));
            RecyclerView.SetAdapter(adapter);
            LoginButton.Text = "Log In";
            LoginButton.Click += (sender, e) => ShowLogin();
            InvitesButton.Text = "Invites";
            InvitesButton.Click += (sender, e) => (Activity as MainActivity)?.ShowFeature(FeatureItem.Invites);
            notificationsBadge = new BadgeView(Context, InvitesButton);
        }

        public override void OnResume()
        {
            base.OnResume();
            // Reloads on every resume, so competitions joined or made on other screens show.
            viewModel.ReloadView();
        }

        public override void OnDestroy()
        {
            viewModel?.Dispose();
            base.OnDestroy();
        }

        public void IsBusy(bool isBusy)
        {
            IsBusySpinnerXDialogFragment.IsBusy(Activity, isBusy);
        }

        public void UpdateUi(bool isAuthenticated)
        {
            UserNameText.Text = viewModel.UserNameText;
            UserNameText.Visibility = isAuthenticated ? ViewStates.Visible : ViewStates.Gone;
            LoginButton.Visibility = isAuthenticated ? ViewStates.Gone : ViewStates.Visible;
        }

        public void LoadDataResponse(List<BaseCompetitionHomeItem> listItems)
        {
            adapter.UpdateData(listItems);
        }

        /// <summary>
        /// No badge for no unseen invites; the number is left out when hideCount is set.
        /// </summary>
        public void SetNotificationCount(int count, bool hideCount)
        {
            if (count <= 0)
            {
                notificationsBadge.Hide();
                return;
            }
            notificationsBadge.Text = hideCount ? string.Empty : count.ToString();
            notificationsBadge.Show();
        }

        public void ShowCreateCompetition()
        {
            CreateCompetitionActivity.ShowCreateCompetition(Context);
        }

        public void ShowMyCompetitions()
        {
            MyCompetitionsActivity.ShowMyCompetitions(Context);
        }

        public void ShowCompetitionDetail(long id)
        {
            CompetitionDetailActivity.ShowCompetitionDetails(Context, id);
        }

        public void ShowLogin()
        {
            LoginActivity.Show(Activity, false);
        }

        public void ShowSearchCompetitions()
        {
            CompetitionSearchActivity.ShowCompetitionSearchActivity(Context);
        }

        public void ShowSearchByArea()
        {
            CompetitionSearchActivity.ShowSearchCompetitionByArea(Context);
        }

        /// <summary>
        /// The app's page in the device settings, where the location permission is given.
        /// </summary>
        public void ShowAppSettings()
        {
            var intent = new Intent(Android.Provider.Settings.ActionApplicationDetailsSettings, Android.Net.Uri.FromParts("package", Context.PackageName, null));
            StartActivity(intent);
        }

        public void ShowCloseCompetition(long id)
        {
            CloseCompetitionActivity.ShowCloseCompetition(Context, id);
        }

        public void ShowLeaderboard(long id)
        {
            LiveLeaderboardActivity.ShowLiveLeaderboardActivity(Context, id);
        }

        public void OpenUrl(string actionUrl, string title)
        {
            StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse(actionUrl)));
        }
    }
}
