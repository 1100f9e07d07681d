/*
 * Hosts the GPS scoring screen, with a toolbar, a ViewPager holding one page per hole, and buttons
 * for the map and the scorecard. Hole selection is synced both ways: swiping a page calls
 * SetHoleSelection, and the round's HoleSelectedChanged event moves the pager. The eventHandled
 * flag stops a pager move caused by the round from calling back into the round. Both handlers are
 * attached in OnResume and removed in OnPause. NewInstance records the target fragment, which
 * ShowMapView passes on to the map fragment.
 */
using Android.Content;
using Android.Views;
using Android.OS;
using AndroidX.ViewPager.Widget;
using Google.Android.Material.Snackbar;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.CoursePlay.Service;
using CyleRa.CoursePlay.Service.RoundScoring;
using System;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using AndroidX.Fragment.App;


namespace CyleRa.CoursePlay.Droid.RoundScoring
{
    public class GpsRoundScoringFragment : BaseGpsRoundScoringFragment
    {
        ViewPager viewPager;
        PagerAdapter pageAdapter;
        /// <summary>
        /// Set just before a programmatic page change and cleared by the next OnPageSelected call.
        /// </summary>
        bool eventHandled;
        

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_gps_scoring_view, container, false);

            var toolbar = view.FindViewById<Toolbar>(Resource.Id.toolbar);
            var titleName = GetString(Resource.String.gps_scoring_title);
            AppCompatActivity activity = (Activity as AppCompatActivity);
            activity.SetSupportActionBar(toolbar);
            activity.SupportActionBar.Title = titleName;
            activity.SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            activity.SupportActionBar.SetHomeButtonEnabled(true);
            toolbar.NavigationClick += (sender, e) => activity.OnBackPressed();
            var mapViewButton = view.FindViewById(Resource.Id.fab_gps_map);
            // Without hole feature coordinates the map button is hidden, but its click handler is
            // still attached below.
            if (Round.HoleFeatureCoordinates == null)
            {
                mapViewButton.Visibility = ViewStates.Gone;
            }
            mapViewButton.Click += (d, e) =>
            {
                // The map opens only when location permission is granted; otherwise
                // RequestUserLocationPermission shows a dialog instead.
                if (Round.IsLocationPermissionGranted())
                {
                    ShowMapView();
                }
                else
                {
                    RequestUserLocationPermission();
                }
            };
            var scorecardButton = view.FindViewById(Resource.Id.fab_scorecard);
            scorecardButton.Click += (d, e) => Round.ShowRoundScoreCard();
            viewPager = view.FindViewById<ViewPager>(Resource.Id.viewpager);
            // An adapter created earlier is reused, so rebuilding the view keeps the same pager
            // adapter.
            pageAdapter = pageAdapter ?? GetViewAdapter();
            viewPager.Adapter = pageAdapter;
            ActivityUtil.SetPrimaryStylesWithToolBar(toolbar, activity);
            ButtonStyles.SetInversePrimaryStyle(scorecardButton as Google.Android.Material.FloatingActionButton.FloatingActionButton);
            ButtonStyles.SetPrimaryStyle(mapViewButton as Google.Android.Material.FloatingActionButton.FloatingActionButton);
            return view;
        }

        protected virtual void ShowMapView()
        {
            var fragment = GpsRoundMapFragment.NewInstance(TargetFragment);

            FragmentTransaction trans = FragmentManager.BeginTransaction();
            trans.SetCustomAnimations(Resource.Animator.card_flip_left_in, Resource.Animator.card_flip_left_out, Resource.Animator.card_flip_right_in, Resource.Animator.card_flip_right_out);

            trans.Replace(Resource.Id.content_inner_frame, fragment);
            // With the transaction on the back stack, Back returns from the map to this scoring
            // view.
            trans.AddToBackStack(null);
            trans.Commit();
        }

        protected virtual void RequestUserLocationPermission()
        {
            ShowAcknowledgeDialog(GpsScoringResource.EnableGrantLocationForGpsMap);
        }

        protected virtual GpsRoundHoleScoringPagerAdapter GetViewAdapter()
        {
            return new GpsRoundHoleScoringPagerAdapter(ChildFragmentManager)
            {
                Round = Round
            };
        }

        protected virtual void OnPageSelected(object sender, ViewPager.PageSelectedEventArgs e)
        {
            if (!eventHandled)
            {
                // After a user swipe to position 2, the hole the round maps to position 2 becomes
                // selected.
                int holeNumber = Round.GetHoleNumberByPos(e.Position);
                Round.SetHoleSelection(holeNumber);
            }
            // Cleared on every call, so only the one page change that followed the flag is
            // skipped.
            eventHandled = false;
        }

        protected virtual void OnHoleSelectedChanged(object sender, OnHoleSelectedChangedEventArgs e)
        {
            // If the pager already shows that position, no PageSelected will follow, so the flag
            // must stay clear.
            if (viewPager.CurrentItem != e.Position)
            {
                // For example, moving from page 3 to 4 scrolls smoothly, while moving from 3 to 8
                // jumps without animation.
                eventHandled = true; // used in OnPageSelected

                //For smooth scrolling purpose if position difference is 1 then only scrool it else directly set the page. 
                //problem in scrolling to particular position (Set hole number from view pager)
                viewPager.SetCurrentItem(e.Position, (Math.Abs(viewPager.CurrentItem - e.Position) == 1));
            }
        }

        public override void OnResume()
        {
            base.OnResume();
            // Both handlers are attached before the existence check, so the unconditional removal
            // in OnPause always has a matching subscription.
            viewPager.PageSelected += OnPageSelected;
            Round.HoleSelectedChanged += OnHoleSelectedChanged;
            if (!CheckRoundExists())
            {
                return;
            }
            // Re-applies the round's current hole selection each time the screen resumes.
            Round.SetHoleSelection(Round.HoleNumberSelected);
        }

        public override void OnPause()
        {
            viewPager.PageSelected -= OnPageSelected;
            Round.HoleSelectedChanged -= OnHoleSelectedChanged;
            base.OnPause();
        }

        public static GpsRoundScoringFragment NewInstance(AndroidX.Fragment.App.Fragment parent)
        {
            var frag = new GpsRoundScoringFragment();
            // The parent becomes the target fragment, which the hole pages reach through
            // ParentFragment.TargetFragment as their IGpsRound.
            frag.SetTargetFragment(parent, 0);
            return frag;
        }
    }
}
