using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.DeepLinking.Interfaces;
using CyleRa.Compete.DeepLinking.Models;
using CyleRa.Compete.DeepLinking.ViewModels;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Features.ActivityFeed;
using CyleRa.Compete.Droid.Features.Competitions;
using CyleRa.Compete.Droid.Features.Competitions.Create;
using CyleRa.Compete.Droid.Features.Competitions.Leaderboard;
using CyleRa.Compete.Droid.Features.CoursePlay.Activities;
using CyleRa.Compete.Droid.Features.CoursePlay.Fragments;
using CyleRa.Compete.Services.CoursePlay.Providers;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Compete.Droid.Features.CoursePlay.Fragments.Stats;
using CyleRa.Compete.Droid.Features.Invites.Fragments;
using CyleRa.Compete.Droid.Features.Navigation;
using CyleRa.Compete.Droid.Features.Profile;
using CyleRa.Compete.Droid.Fragments;
using CyleRa.Compete.DeepLinking.Util;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Navigation.Models;
using CyleRa.Compete.Services.Common;
using CyleRa.Compete.Services.Feature;
using Cylera.Social.Model;

namespace CyleRa.Compete.Droid
{
    /// <summary>
    /// The app's main screen: a bottom bar of the main features over the content frame, which shows
    /// the feature it was opened with; then it opens the deep link it was handed, if any.
    /// </summary>
    [Activity]
    public class MainActivity : BaseXActivity
    {
        private const string FeatureItemExtra = "FeatureItem";
        private const string DeepLinkUrlExtra = "DeepLinkUrl";

        /// <summary>
        /// Opens the main screen on the feature. With clearTop, the screens above an open main
        /// screen close and it starts afresh.
        /// </summary>
        public static void ShowMainActivity(Context context, FeatureItem featureItem, bool clearTop = false, string deepLinkUrl = null, bool newTask = true)
        {
            var intent = new Intent(context, typeof(MainActivity));
            intent.PutExtra(FeatureItemExtra, (int)featureItem);
            intent.PutExtra(DeepLinkUrlExtra, deepLinkUrl);
            if (clearTop)
            {
                intent.AddFlags(ActivityFlags.ClearTop);
            }
            if (newTask)
            {
                intent.AddFlags(ActivityFlags.NewTask);
            }
            context.StartActivity(intent);
        }

        public FeatureItem FeatureItem { get; private set; }

        protected IFeatureService FeatureService => Locator.Get<IFeatureService>();

        protected LinearLayout BottomNavigation { get; set; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_compete_main);
            BottomNavigation = FindViewById<LinearLayout>(Resource.Id.bottomNavigation);
            foreach (var mainFeature in FeatureService.MainFeatureItems)
            {
                var entry = (RadioButton)LayoutInflater.Inflate(Resource.Layout.layout_bottom_navigation_item, BottomNavigation, false);
                entry.Text = mainFeature.GetDescription();
                entry.Click += (sender, e) => ShowFeature(mainFeature);
                BottomNavigation.AddView(entry);
            }
            FeatureService.FeatureItemActivated += OnFeatureItemActivated;

            Locator.Get<IDeepLinkService>().OpenDeepLink += OnOpenDeepLink;
            FeatureItem = (FeatureItem)(Intent?.GetIntExtra(FeatureItemExtra, (int)FeatureItem.Home) ?? (int)FeatureItem.Home);
            ShowFeature(FeatureItem);
            // The main screen is the app's first screen after the intro (whose welcome page tells
            // it on the first start): the alerts held until then show.
            Locator.Get<IPlatformService>().IsLoaded = true;

            var url = Intent?.GetStringExtra(DeepLinkUrlExtra);
            if (!string.IsNullOrEmpty(url))
            {
                DeepLinkUtil.TryOpenUrl(url);
            }
        }

        protected override void OnDestroy()
        {
            Locator.Get<IDeepLinkService>().OpenDeepLink -= OnOpenDeepLink;
            FeatureService.FeatureItemActivated -= OnFeatureItemActivated;
            base.OnDestroy();
        }

        /// <summary>
        /// Shows the feature's screen and tells the feature service. A screen without a tab opens
        /// above the one shown, which Back shows again.
        /// </summary>
        public void ShowFeature(FeatureItem featureItem)
        {
            // The personal profile edits its sections on a profile screen of its own
            // (BaseProfileScreenFragment.ShowView pushes them there).
            if (featureItem == FeatureItem.Profile)
            {
                StartActivity(new Intent(this, typeof(Features.Profile.PersonalProfileActivity)));
                return;
            }
            featureItem = MainFeature(featureItem);
            FeatureItem = featureItem;
            var transaction = SupportFragmentManager.BeginTransaction()
                .Replace(Resource.Id.main_content, FeatureFragment(featureItem), featureItem.ToString());
            if (FeatureService.GetMainFeatureIndex(featureItem) < 0 && SupportFragmentManager.FindFragmentById(Resource.Id.main_content) != null)
            {
                transaction.AddToBackStack(featureItem.ToString());
            }
            transaction.Commit();
            FeatureService.ActivateFeatureItem(featureItem);
        }

        /// <summary>
        /// Home and Welcome are the first main feature; My Golf and Course Play the Play feature.
        /// </summary>
        protected FeatureItem MainFeature(FeatureItem featureItem)
        {
            switch (featureItem)
            {
                case FeatureItem.Home:
                case FeatureItem.Welcome: return FeatureService.MainFeatureItems.First();
                case FeatureItem.MyGolf:
                case FeatureItem.CoursePlay: return FeatureItem.Play;
            }
            return featureItem;
        }

        /// <summary>
        /// The bar's entry of an activated main feature is the checked one.
        /// </summary>
        private void OnFeatureItemActivated(object sender, FeatureItemEventArgs e)
        {
            var index = FeatureService.GetMainFeatureIndex(e.FeatureItem);
            if (index < 0)
            {
                return;
            }
            RunOnUiThread(() =>
            {
                for (var i = 0; i < BottomNavigation.ChildCount; i++)
                {
                    ((RadioButton)BottomNavigation.GetChildAt(i)).Checked = i == index;
                }
            });
        }

        /// <summary>
        /// The screen that shows the feature; a feature whose screen is not in yet shows its title.
        /// </summary>
        private static AndroidX.Fragment.App.Fragment FeatureFragment(FeatureItem featureItem)
        {
            switch (featureItem)
            {
                case FeatureItem.Account: return AccountMenuFragment.NewInstance();
                case FeatureItem.Competitions: return CompetitionsFragment.NewInstance();
                case FeatureItem.Invites: return InvitationFragment.NewInstance();
                case FeatureItem.Play: return new Features.CoursePlay.Fragments.LandingPlayFragment();
                case FeatureItem.Stats: return CoursePlayStatsFragment.NewInstance();
                case FeatureItem.RoundHistory: return new RoundHistoryFragment();
                case FeatureItem.FriendsList: return FriendListViewFragment.NewInstance();
                case FeatureItem.Settings: return new Features.Settings.CompetePrivacySettingsFragment();
                case FeatureItem.DebugLogs: return new Features.DebugAnalytics.AnalyticsLogsFragment();
            }
            var fragment = new StaticPlaceholderXFragment();
            fragment.SetUI(Title(featureItem));
            return fragment;
        }

        private void OnOpenDeepLink(object sender, DeepLink deepLink)
        {
            RunOnUiThread(() =>
            {
                switch (deepLink.Type)
                {
                    case DeepLinkType.CompetitionsNearby: ShowFeature(FeatureItem.Competitions); break;
                    case DeepLinkType.CompetitionsSearch: ShowCompetitionsSearch(); break;
                    case DeepLinkType.CompetitionsCreate: ShowCompetitionsCreate(); break;
                    case DeepLinkType.CompetitionDetails: ShowCompetitionDetails(LinkId(deepLink)); break;
                    case DeepLinkType.CompetitionLeaderboard: ShowCompetitionLeaderboard(LinkId(deepLink)); break;
                    case DeepLinkType.CoursePlayLanding: ShowFeature(FeatureItem.Play); break;
                    case DeepLinkType.SharedScorecardUpdated: ShowSharedScorecard(LinkId(deepLink)); break;
                    case DeepLinkType.RoundHistoryView: ShowRoundHistory(); break;
                    case DeepLinkType.StatisticsView: ShowFeature(FeatureItem.Stats); break;
                    case DeepLinkType.AccountView: ShowFeature(FeatureItem.Account); break;
                    case DeepLinkType.AccountSettingsView: ShowFeature(FeatureItem.Settings); break;
                    case DeepLinkType.UserProfileView: ShowUserProfile(((UserProfileQuery)deepLink.Query).Id); break;
                    case DeepLinkType.ActivityFeedView: ShowActivityFeed(); break;
                    case DeepLinkType.FriendsListView: ShowFriendsList(); break;
                    case DeepLinkType.Notifications: ShowNotifications(); break;
                    case DeepLinkType.Invites: ShowFeature(FeatureItem.Invites); break;
                }
            });
        }

        /// <summary>
        /// The {id} segment of a competition or shared scorecard route (/competitions/{id}/...,
        /// /shared-scorecard/{id}/updated).
        /// </summary>
        private static int LinkId(DeepLink deepLink)
        {
            return int.Parse(new Uri(deepLink.Query.SourceUri).Segments[2].TrimEnd('/'));
        }

        public void ShowCompetitionsSearch() => CompetitionSearchActivity.ShowCompetitionSearchActivity(this);

        public void ShowCompetitionsCreate() => CreateCompetitionActivity.ShowCreateCompetition(this);

        public void ShowCompetitionDetails(int id) => CompetitionDetailActivity.ShowCompetitionDetails(this, id);

        public void ShowCompetitionLeaderboard(int id) => LiveLeaderboardActivity.ShowLiveLeaderboardActivity(this, id);

        public void ShowRoundHistory() => ShowFeature(FeatureItem.RoundHistory);

        /// <summary>
        /// Round History, and over it the scores and games of the shared scorecard: the signed-in
        /// golfer's round in it, else its first. A scorecard that cannot be read leaves Round
        /// History, which asks a signed-out golfer to sign in.
        /// </summary>
        public async void ShowSharedScorecard(int id)
        {
            ShowRoundHistory();
            try
            {
                var scorecard = await Locator.Get<IPlayerRoundsService>().GetSharedScorecardAsync(id);
                var profile = await Locator.Get<IAuthenticationService>().GetUserProfileAsync(false);
                var rounds = scorecard?.PlayerRounds;
                var round = rounds?.FirstOrDefault(x => x.PlayerCustomerId?.ToString() == profile?.Guid) ?? rounds?.FirstOrDefault();
                if (round != null)
                {
                    RunOnUiThread(() => ScoresGamesHistoryActivity.StartActivity(this, ScoresGamesProviderFactory.Create(round), round));
                }
            }
            catch (Exception)
            {
            }
        }

        public void ShowFriendsList() => ShowFeature(FeatureItem.FriendsList);

        public void ShowActivityFeed() => StartActivity(new Intent(this, typeof(ActivityFeedActivity)));

        public void ShowNotifications() => InstantFragmentActivity.Show(this, typeof(Features.Notifications.CompeteNotificationFragment), CyleRa.Social.ViewModels.Utils.CommonText.NotificationsTitle);

        public void ShowUserProfile(long id) => CompetePublicProfileActivity.ShowPublicProfile(this, id);

        public void VerifyTopViewPreviusFeatureActivation()
        {
        }

        /// <summary>
        /// The feature's screen title: its description.
        /// </summary>
        private static string Title(FeatureItem featureItem)
        {
            var field = typeof(FeatureItem).GetField(featureItem.ToString());
            var description = (System.ComponentModel.DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(System.ComponentModel.DescriptionAttribute));
            return description?.Description ?? featureItem.ToString();
        }
    }
}
