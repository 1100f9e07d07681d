/*
 * Hosts a two-page modify-round screen, golfers and games/wagers, in a ViewPager2 that can't be
 * swiped. A toggle group of two buttons chooses the page. Checking a button fires OnButtonChecked,
 * which moves the pager and shows the add-games button only on the golfers page. OpenTab changes
 * pages only by setting the buttons' checked state, so every page change goes through that
 * listener. The pager adapter calls back into this fragment to create the child fragments, and it
 * keeps references to them. An argument flag opens the screen straight to the games page.
 */
using System;

using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Util;
using CyleRa.Compete.Droid.Features.CoursePlay.Fragments.GamesChallenges;
using Google.Android.Material.Button;
using AndroidX.Lifecycle;
using AndroidX.ViewPager2.Widget;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments.ModifyRound
{
    public class ModifyRoundFragment : BaseXFragment, IModifyRoundFragmentProvider, MaterialButtonToggleGroup.IOnButtonCheckedListener
    {
        /// <summary>
        /// Argument key read in OnCreateView; when Arguments is null or lacks the key,
        /// OpenToSideGames is false.
        /// </summary>
        public const string OPEN_TO_SIDE_GAMES_KEY = "OPEN_TO_SIDE_GAMES_KEY";

        protected ViewPager2 ViewPager { get; set; }
        protected ModifyRoundPagerAdapter PagerAdapter { get; set; }
        public ManageGolfersFragment ManageGolfersFragment { get; set; }
        public ModifyGameFragment GameChallengeFragment { get; set; }

        public MaterialButtonToggleGroup BtnToggleGroup { get; set; }
        public MaterialButton GolfersBtn { get; set; }
        public MaterialButton GamesChallengesBtn { get; set; }
        public Button AddGamesBtn { get; set; }

        protected bool OpenToSideGames { get; set; }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            inflater = Activity.LayoutInflater;
            var view = inflater.Inflate(Resource.Layout.fragment_modify_round, container, false);

            OpenToSideGames = Arguments?.GetBoolean(OPEN_TO_SIDE_GAMES_KEY) ?? false;

            InitToolbar(view, TextResource.ModifyRound, false);
            SetupView(view);

            return view;
        }

        protected virtual void SetupView(View view)
        {
            // Runs first so that PagerAdapter exists before OpenTab reads its ItemCount.
            SetupTabs(view);

            AddGamesBtn = view.FindViewById<Button>(Resource.Id.modifyRound_addGamesBtn);
            AddGamesBtn.Text = TextResource.AddGamesPlus;
            ThemingUtil.ApplyStyle(AddGamesBtn, ControlStyle.Accent, TextStyle.Bold);
            AddGamesBtn.Click += OpenGamesChallengesTab;

            BtnToggleGroup = view.FindViewById<MaterialButtonToggleGroup>(Resource.Id.modifyRound_toggleGroup);
            BtnToggleGroup.SingleSelection = true;
            BtnToggleGroup.SelectionRequired = true; // needs to select one of the 2 buttons all the time
            // Registered before GolfersBtn is checked, so that check fires OnButtonChecked;
            // AddGamesBtn is already assigned by then, so the listener can set its visibility.
            BtnToggleGroup.AddOnButtonCheckedListener(this);

            GolfersBtn = view.FindViewById<MaterialButton>(Resource.Id.modifyRound_golfersBtn);
            GolfersBtn.Text = TextResource.Golfers;
            GolfersBtn.Checked = true;

            GamesChallengesBtn = view.FindViewById<MaterialButton>(Resource.Id.modifyRound_gamesChallengesBtn);
            GamesChallengesBtn.Text = TextResource.GamesAndWagers;

            // Runs after all buttons exist, since OpenTab sets their checked state.
            if (OpenToSideGames) 
            {
                OpenGamesChallengesTab(null, null);
            }
        }

        protected virtual void OpenGamesChallengesTab(object sender, EventArgs e)
        {
            OpenTab(1);
        }

        protected virtual void SetupTabs(View view)
        {
            ViewPager = view.FindViewById<ViewPager2>(Resource.Id.modifyRound_viewPager);

            // Tying the adapter to the view's lifecycle rather than the fragment's lets the pages
            // follow the view being destroyed and rebuilt.
            var lifecycle = ViewLifecycleOwner.Lifecycle;
            PagerAdapter = new ModifyRoundPagerAdapter(ChildFragmentManager, lifecycle, this);

            ViewPager.Orientation = ViewPager2.OrientationHorizontal;
            // With only two pages, a limit of 1 keeps the page that is not showing alive.
            ViewPager.OffscreenPageLimit = 1;
            ViewPager.Adapter = PagerAdapter;
            // Swiping is off, so the toggle buttons are the only way to change page.
            ViewPager.UserInputEnabled = false;
        }

        public virtual ModifyGameFragment CreateGamesChallengesFragment()
        {
            // The created instance is kept so the parent can reach the games page directly.
            GameChallengeFragment = new ModifyGameFragment();
            return GameChallengeFragment;
        }

        public virtual ManageGolfersFragment CreateManageGolfersFragment()
        {
            ManageGolfersFragment = new ManageGolfersFragment();
            // Lets the golfers page switch the screen to the games page.
            ManageGolfersFragment.ShowSideGamesAction = () => OpenTab(1);
            return ManageGolfersFragment;
        }

        public void OnButtonChecked(MaterialButtonToggleGroup p0, int checkedId, bool isChecked)
        {
            // When one button is checked in single-selection mode, the other is unchecked and
            // fires its own false event; that event is ignored.
            if (!isChecked)
            {
                return;
            }

            // Every id other than the golfers button selects page 1.
            if (checkedId == Resource.Id.modifyRound_golfersBtn)
            {
                ViewPager.SetCurrentItem(0, true);
                AddGamesBtn.Visibility = ViewStates.Visible;
            }
            else
            {
                ViewPager.SetCurrentItem(1, true);
                AddGamesBtn.Visibility = ViewStates.Gone;
            }
        }

        public virtual void OpenTab(int tabIndex)
        {
            // Indexes at or past ItemCount (2) are ignored.
            if (tabIndex >= PagerAdapter.ItemCount)
            {
                return;
            }

            if (AddGamesBtn != null)
            {
                AddGamesBtn.Visibility = tabIndex == 0 ? ViewStates.Visible : ViewStates.Gone;
            }

            if (GolfersBtn != null)
            {
                // OpenTab never moves the pager itself. For example, OpenTab(1) checks
                // GamesChallengesBtn, the listener gets (gamesId, true), moves to page 1 and hides
                // AddGamesBtn.
                GolfersBtn.Checked = tabIndex == 0;
            }

            if (GamesChallengesBtn != null)
            {
                GamesChallengesBtn.Checked = tabIndex == 1;
            }
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                // Removes the listeners so the group stops calling back into this fragment; any
                // exception is swallowed so base.Dispose still runs.
                BtnToggleGroup?.ClearOnButtonCheckedListeners();
            }
            catch (Exception)
            {
                // no-op
            }

            base.Dispose(disposing);
        }
    }
}
