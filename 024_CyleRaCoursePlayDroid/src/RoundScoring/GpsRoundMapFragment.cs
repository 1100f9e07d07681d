/*
 * Shows the current GPS round's hole on a Xamarin.Forms map hosted as a child fragment, with
 * floating buttons for going back, opening distances and showing the scorecard. The round comes
 * from the target fragment set in NewInstance. OnCreate initialises Forms and the map, and
 * OnCreateView places the map, wires the buttons and subscribes to hole changes, which
 * OnDestroyView undoes. Between OnStart and OnStop the fragment is the round's location listener.
 * A location update, a hole change or a resume redraws the distance-to-green label as the
 * distances button's icon.
 */
using System;
using AndroidX.Fragment.App;
using Android.OS;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using Google.Android.Material.FloatingActionButton;
using Com.Google.Maps.Android.UI;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.CoursePlay.HoleGps.Model;
using CyleRa.CoursePlay.Scoring.Model;
using CyleRa.CoursePlay.Service.RoundScoring;
using CyleRa.CoursePlay.XForm;
using CyleRa.CoursePlay.Service;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace CyleRa.CoursePlay.Droid.RoundScoring
{
    public class GpsRoundMapFragment : BaseGpsRoundScoringFragment, ILocationCoordinatesListener
    {
        FloatingActionButton distancesBtn;
        GpsMap gpsMap;
        Fragment gpsMapFragment;
        IconGenerator iconGenerator;
        TextView layoutDistance;
        FloatingActionButton scorecardBtn;
        FloatingActionButton fabGpsScoring;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The icon generator renders the inflated distance TextView into a bitmap with no
            // background of its own.
            iconGenerator = new IconGenerator(Context);
            iconGenerator.SetBackground(null);
            layoutDistance = (TextView)LayoutInflater.From(Context).Inflate(Resource.Layout.layout_template_distance_icon, null);
            iconGenerator.SetContentView(layoutDistance);
            // Forms and the Forms maps are initialised before the GpsMap page is created and
            // turned into a fragment below.
            Forms.Init(Context, savedInstanceState);
            Xamarin.FormsMaps.Init(base.Activity, savedInstanceState);
            gpsMap = new GpsMap {
                GetGpsRound = () => Round,
            };
            gpsMapFragment = gpsMap.CreateSupportFragment(Context);

            ActivityUtil.SetPrimaryStylesWithToolBar(null, Context);
        }

        public override Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_gps_map_view, container, false);

            var toolbar = view.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);

            var tx = ChildFragmentManager.BeginTransaction();
            tx.SetCustomAnimations(Resource.Animator.card_flip_left_in, Resource.Animator.card_flip_left_out, Resource.Animator.card_flip_right_in, Resource.Animator.card_flip_right_out);
            tx.Replace(Resource.Id.content_map_frame, gpsMapFragment);
            tx.Commit();

            var gpsBtn = view.FindViewById(Resource.Id.fab_gps_scoring);
            gpsBtn.Click += delegate
            {
                // This button pops the back stack, returning to the screen shown before the map.
                base.FragmentManager.PopBackStack();
            };

            distancesBtn = view.FindViewById<FloatingActionButton>(Resource.Id.fab_gps_distances);
            distancesBtn.Click += delegate
            {
                // The bottom sheet gets this fragment, which is also the round's location listener
                // while the fragment is started.
                var bottomSheetFragment = DistancesBottomSheetDialogFragment.NewInstance(this);
                bottomSheetFragment.Show(base.FragmentManager, DistancesBottomSheetDialogFragment.TagName);
            };

            scorecardBtn = view.FindViewById<FloatingActionButton>(Resource.Id.fab_scorecard);
            scorecardBtn.Click += delegate
            {
                Round.ShowRoundScoreCard();
            };

            fabGpsScoring = view.FindViewById<FloatingActionButton>(Resource.Id.fab_gps_scoring);

            // Missing hole coordinates mean the map cannot be drawn, so the round is handled as
            // unavailable.
            if (Round.HoleFeatureCoordinates == null)
            {
                OnGpsRoundUnavailable();
            }
            else
            {
                gpsMap.RefreshMap(false);
            }

            // Unsubscribed in OnDestroyView, so each view creation adds exactly one handler.
            Round.HoleSelectedChanged += Round_HoleSelectedChanged;

            SetStyles();

            return view;
        }

        void SetStyles()
        {
            ButtonStyles.SetInversePrimaryStyle(scorecardBtn);
            ButtonStyles.SetPrimaryStyle(distancesBtn);
            ButtonStyles.SetPrimaryStyle(fabGpsScoring);
        }


        public override void OnStart()
        {
            base.OnStart();
            // Registered here and cleared in OnStop, so location updates only arrive while the
            // fragment is started.
            Round.SetUserLocationListener(this);
        }

        public override void OnResume()
        {
            base.OnResume();
            // This stops early if the round has gone or has no coordinates, because
            // DrawDistanceIcon reads both.
            if (!CheckRoundExists() || Round.HoleFeatureCoordinates == null)
            {
                return;
            }
            DrawDistanceIcon();
        }

        public override void OnPause()
        {
            base.OnPause();
            Round.DismissHoleNumbersView();
        }

        public override void OnStop()
        {
            Round.SetUserLocationListener(null);
            base.OnStop();
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            Round.HoleSelectedChanged -= Round_HoleSelectedChanged;
        }

        public static GpsRoundMapFragment NewInstance(Fragment parent)
        {
            var instance = new GpsRoundMapFragment();
            // Round is found through this target, so the parent must implement IGpsRound.
            instance.SetTargetFragment(parent, 0);
            return instance;
        }

        void Round_HoleSelectedChanged(object sender, OnHoleSelectedChangedEventArgs e)
        {
            gpsMap.RefreshMap(false);
            DrawDistanceIcon();
        }

        /// <summary>
        /// Holds the last rounded distance that was drawn; because it starts at 0, a first distance
        /// of 0 leaves the icon unchanged.
        /// </summary>
        double _lastDistance = 0;
        void DrawDistanceIcon()
        {
            var featureDetails = Round.HoleFeatureCoordinates.GreenCenter;
            var center = featureDetails.GeoCoordinate;

            var shot = Round.GetHoleShotLocation();
            var distance = GeoUtil.Distance(shot.Lat, shot.Lon, center.Lat, center.Lon, Round.DistanceUnit);
            // After rounding to whole units, the epsilon check acts as an equality test, so an
            // unchanged distance skips the bitmap redraw.
            distance = Math.Round(distance, 0);
            if (Math.Abs(distance - _lastDistance) < double.Epsilon)
            {
                return;
            }
            _lastDistance = distance;
            var textValue = $"{distance} {GeoUtil.GetName(Round.DistanceUnit)}";
            var spannableStr = new Android.Text.SpannableString(textValue);
            // The span starts after the number's digits and shrinks the space and unit name to 60
            // percent. For a distance of 152 the number text is 152, so the span covers index 3 to
            // the end.
            spannableStr.SetSpan(new Android.Text.Style.RelativeSizeSpan(0.6f), distance.ToString().Length, textValue.Length, Android.Text.SpanTypes.ExclusiveExclusive);
            layoutDistance.SetText(spannableStr, TextView.BufferType.Spannable);
            // MakeIcon renders the updated TextView into a new bitmap for the distances button.
            var icon = iconGenerator.MakeIcon();

            distancesBtn.SetImageBitmap(icon);

        }

        public void OnLocationCoordinates(GeoCoordinate latLng, int successiveFailCount)
        {
            // Location callbacks may arrive on another thread, so drawing is moved to the UI
            // thread; a null location is ignored.
            Cylera.Mobile.Services.Common.Droid.Util.ActivityUtil.RunActionOnUiThread(Activity, () =>
            {
                if (latLng != null && Round.HoleFeatureCoordinates != null)
                {
                    DrawDistanceIcon();
                    gpsMap.OnUserLocationUpdate();
                }
            });
        }
    }
}
