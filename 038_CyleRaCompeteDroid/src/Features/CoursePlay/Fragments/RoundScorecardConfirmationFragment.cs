/*
 * Confirmation screen shown after a round scorecard is submitted. NewInstance puts the scorecard
 * in the shared course-play data container, and the constructor reads it back and throws if it is
 * missing, so the fragment has to be created through NewInstance or with that key already filled.
 * OnCreateView builds the view model, the views and the player table, then initializes the view
 * model, which fills the labels and list through UpdateUi. When the first scorecard carries a
 * player round detail, an async step loads its side games; if there are any, it shows a three-tab
 * pager. Its pages come from the IConfirmationFragmentProvider methods, and all of them share one
 * side-games task.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using AndroidX.ViewPager2.Widget;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.CoursePlay.Services;
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.CoursePlay.ViewModels;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Common.Scorecard;
using CyleRa.Compete.Droid.Features.CoursePlay.Fragments.Confirmation;
using CyleRa.Compete.Droid.Features.CoursePlay.Fragments.GamesChallenges;
using CyleRa.Compete.Droid.Features.CoursePlay.ViewHolders;
using CyleRa.Compete.Navigation.Models;
using CyleRa.Compete.Droid.Util;
using static CyleRa.Compete.Services.Analytics.Compete;
using CyleRa.Compete.Services.Analytics.Util;
using CyleRa.Compete.Services.CoursePlay.Models;
using CyleRa.Compete.Services.CoursePlay.Providers;
using CyleRa.Compete.Util;
using CyleRa.Social.ViewModels.Utils;
using FFImageLoading;
using FFImageLoading.Transformations;
using Google.Android.Material.Tabs;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments
{
    public class RoundScorecardConfirmationFragment : BaseFragment, IRoundScorecardConfirmationViewManager, IConfirmationFragmentProvider
    {
        public static RoundScorecardConfirmationFragment NewInstance(RoundScorecard roundScorecard)
        {
            var dataContainer = Locator.Get<ICoursePlayDataContainer>();
            // The scorecard is passed through the shared container rather than fragment arguments;
            // the constructor reads it back under the same key.
            dataContainer.Put(roundScorecard, "RoundScorecardKey", true);
            
            var fragment = new RoundScorecardConfirmationFragment();
            return fragment;
        }
        
        protected RoundScorecardConfirmationViewModel ViewModel { get; set; }
        protected PlayerScoreTableSource Adapter { get; set; }
        
        protected TextView TitleLabel { get; set; }
        protected TextView SubtitleLabel { get; set; }
        protected TextView DescriptionLabel { get; set; }
        protected Button PrimaryActionButton { get; set; }
        protected RecyclerView RecyclerView { get; set; }
        protected TabLayout GamesTabs { get; set; }
        protected ViewPager2 GamesPager { get; set; }

        /// <summary>
        /// The side games of the saved round, read from its shared scorecard for the results and
        /// payouts pages.
        /// </summary>
        protected Task<CyleRa.Compete.Services.CoursePlay.Models.GamesChallenges> SideGamesTask { get; set; }

        public RoundScorecardConfirmationFragment()
        {
            var dataContainer = Locator.Get<ICoursePlayDataContainer>();
            dataContainer.TryGet("RoundScorecardKey", out RoundScorecard roundScorecard);
            
            // A missing scorecard fails here at construction rather than later when the views are
            // bound.
            RoundScorecard = roundScorecard ?? throw new ArgumentNullException(nameof(roundScorecard));
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.FragmentRoundScorecardConfirmation, container, false);
            ViewModel = CreateViewModel();
            
            SetupView(view);
            SetupTableView();
            
            // Initialize runs only after the views and table exist, so any call back into UpdateUi
            // finds the labels and RecyclerView already assigned.
            ViewModel.Initialize();

            return view;
        }

        public override void OnResume()
        {
            base.OnResume();
            Analytics.SetScreen(ScreenName.ScoreSubmissionConfirmation);
        }

        protected virtual RoundScorecardConfirmationViewModel CreateViewModel()
        {
            return new RoundScorecardConfirmationViewModel(this);
        }
        
        protected virtual PlayerScoreTableSource CreateTableSource()
        {
            return new PlayerScoreTableSource(ViewModel);
        }
        
        protected void SetupView(View view)
        {
            InitToolbar(view, TextResource.Confirmation, true);
            TitleLabel = view.FindViewById<TextView>(Resource.Id.title_label);
            SubtitleLabel = view.FindViewById<TextView>(Resource.Id.subtitle_label);
            DescriptionLabel = view.FindViewById<TextView>(Resource.Id.description_label);
            PrimaryActionButton = view.FindViewById<Button>(Resource.Id.primary_action_button);
            RecyclerView = view.FindViewById<RecyclerView>(Resource.Id.recycler_view);
            ThemingUtil.ApplyStyle(PrimaryActionButton, ControlStyle.PrimaryButton);
            PrimaryActionButton.Click += OnPrimaryAction;
            GamesTabs = view.FindViewById<TabLayout>(Resource.Id.confirmation_tabLayout);
            GamesPager = view.FindViewById<ViewPager2>(Resource.Id.confirmation_viewPager);
            // ShowGamesIfAny is async void, so SetupView returns at its first await and the game
            // tabs appear later, once the side games have loaded.
            ShowGamesIfAny();
        }

        /// <summary>
        /// A round played with side games shows their results, leaderboard and payouts, a tab each.
        /// </summary>
        protected async void ShowGamesIfAny()
        {
            // Only the first scorecard's player round detail is used. A null or empty Scorecards
            // list gives null here, and the method returns without showing any game pages.
            var playerRound = RoundScorecard.Scorecards?.FirstOrDefault()?.PlayerRoundDetail;
            if (playerRound == null)
                return;

            var provider = ScoresGamesProviderFactory.Create(playerRound);
            // The provider is stored in the shared container before the side games are requested.
            Locator.Get<ICoursePlayDataContainer>().Put(provider, "ScorecardProviderKey");
            // The task is kept in a property before awaiting it, so the results and payouts pages
            // receive this same task instead of starting another load.
            SideGamesTask = provider.GetRoundSideGames();
            // Null-propagation makes any missing piece count as "no games": a null result or a
            // null SideGames list yields null, and null > 0 is false, so the tabs stay hidden.
            if ((await SideGamesTask)?.SideGames?.Count > 0)
            {
                // The pager adapter is given this fragment as its provider, so each page is built
                // through the Create methods below.
                GamesPager.Adapter = new ConfirmationPagerAdapter(ChildFragmentManager, ViewLifecycleOwner.Lifecycle, this);
                foreach (var title in new[] { "Results", TextResource.GamesAndWagers, "Payouts" })
                {
                    GamesTabs.AddTab(GamesTabs.NewTab().SetText(title));
                }
                // The selected tab's position is passed straight to the pager, so the tab titles
                // must be added in the same order as the adapter's pages; false makes the pager
                // jump without a scroll animation.
                GamesTabs.TabSelected += (sender, e) => GamesPager.SetCurrentItem(e.Tab.Position, false);
                GamesTabs.Visibility = ViewStates.Visible;
                GamesPager.Visibility = ViewStates.Visible;
            }
        }

        public ConfirmationPendingResultsFragment CreatePendingResultsFragment()
        {
            // Hands the shared side-games task to the results page, with null for both of the
            // remaining arguments.
            return ConfirmationPendingResultsFragment.NewInstance(SideGamesTask, null, null);
        }

        public BaseXFragment CreateGamesChallengesController()
        {
            return GamesLeaderBoardFragment.NewInstance();
        }

        public BaseXFragment CreatePayoutsFragment()
        {
            // The payouts page awaits the same side-games task as the results page.
            return PayoutsFragment.NewInstance(SideGamesTask, null);
        }

        protected void SetupTableView()
        {
            RecyclerView.LayoutManager layoutManager = new LinearLayoutManager(Context);
            RecyclerView.SetLayoutManager(layoutManager);
            RecyclerView.SetItemAnimator(new DefaultItemAnimator());
            
            Adapter = CreateTableSource();
            RecyclerView.SetAdapter(Adapter);
        }

        public RoundScorecard RoundScorecard { get; set; }
        
        /// <summary>
        /// Fills the three labels from the view model's text, then refreshes the player list.
        /// </summary>
        public void UpdateUi()
        {
            TitleLabel.Text = ViewModel.CourseNameText;
            SubtitleLabel.Text = ViewModel.CompetitionNameText;
            DescriptionLabel.Text = ViewModel.ConfirmationText;
            
            RefreshViewAdapterSafely(RecyclerView);
        }
        
        protected void OnPrimaryAction(object sender, EventArgs e)
        {
            // The primary button leaves the confirmation and opens the main activity on the Home
            // feature.
            MainActivity.ShowMainActivity(Activity, FeatureItem.Home, true);
        }

        /// <summary>
        /// Adapter with one row per entry in the view model's PlayerItems, each showing the name,
        /// score, initials or photo, and a score image.
        /// </summary>
        public class PlayerScoreTableSource : RecyclerView.Adapter
        {
            protected RoundScorecardConfirmationViewModel ViewModel { get; }
            
            public PlayerScoreTableSource(RoundScorecardConfirmationViewModel viewModel)
            {
                ViewModel = viewModel;
            }

            /// <summary>
            /// Reports 0 rows while the view model or its list is null.
            /// </summary>
            public override int ItemCount => ViewModel?.PlayerItems?.Count ?? default(int);

            public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
            {
                int layoutId = Resource.Layout.LayoutScorecardPlayerScore;

                var itemView = LayoutInflater
                    .From(parent.Context)
                    .Inflate(layoutId, parent, false);

                return new ScorecardPlayerScoreViewHolder(itemView);
            }
            
            public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
            {
                // Reset before binding, because the holder may be a recycled row that still holds
                // the previous player's state.
                ViewHolderUtil.TryPrepareForReuse(holder);
                PlayerScoresItem item = ViewModel.PlayerItems[position];

                // A holder of another type skips binding but still gets the layout refresh at the
                // end.
                var viewHolder = holder as ScorecardPlayerScoreViewHolder;

                if (viewHolder != null)
                {
                    viewHolder.UserNameLabel.Text = item.NameText;
                    viewHolder.ScoreNameLabel.Text = item.ScoreLabel;
                    viewHolder.ScoreTotalLabel.Text = item.ScoreTotalText;
                    viewHolder.UserInitialsView.Visibility = ViewStates.Visible;
                    
                    // Image-loader callbacks change the initials view only through RunOnUiThread.
                    // A successful load hides the initials, and an error shows them again.
                    void ApplyInitials(bool hidden)
                    {
                        ThreadingUtil.RunOnUiThread(() =>
                        {
                            viewHolder.UserInitialsView.Visibility = hidden ? ViewStates.Gone : ViewStates.Visible;
                        });
                    }

                    viewHolder.UserInitialsView.SetValue(item.InitialsText);

                    // With a photo URL, the initials stay visible until the image loads and hide
                    // only on success. Without a URL, only the initials are shown.
                    if (!string.IsNullOrWhiteSpace(item.UserPhotoUrl))
                    {
                        viewHolder.UserImageView.Visibility = ViewStates.Visible;
                        
                        ImageService.Instance.LoadUrl(item.UserPhotoUrl)
                            .Transform(new CircleTransformation())
                            .Success(() => ApplyInitials(true)) 
                            .Error(_ => ApplyInitials(false))
                            .Into(viewHolder.UserImageView);
                    }
                    else
                    {
                        viewHolder.UserInitialsView.Visibility = ViewStates.Visible;
                        viewHolder.UserImageView.Visibility = ViewStates.Gone;
                    }
                    
                    // The score image is looked up from the item's ScoreTotalImage using the row's
                    // context.
                    var scoreImage = ScoreImageUtil.GetImage(item.ScoreTotalImage, holder.ItemView.Context);
                    viewHolder.ScoreImageView.SetImageDrawable(scoreImage);
                }


                ViewHolderUtil.TryRefreshLayout(holder);
            }
        }
    }
}
