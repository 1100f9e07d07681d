/*
 * Hosts a satellite map for scoring a round, with overlay labels for wind, front and back
 * distances, altitude and gross and net to par. OnCreate builds a map view model and a GPS view
 * model and passes this fragment to both as their view manager, so they push changes back through
 * the interface methods here. Label updates are written directly. Anything that touches the map
 * goes through TryMapOperation, which queues it until OnMapReady supplies the map and then runs
 * the queue in order. Subclasses provide the four services the view models are built with.
 */
using System;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.CoursePlay.ViewModels;
using CyleRa.Compete.Device.Services.Interfaces;
using CyleRa.Compete.Base.ViewModels;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Features.CoursePlay.Annotations;
using CyleRa.Compete.Droid.Features.CoursePlay.Util;
using CyleRa.Compete.Droid.Library;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Library;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.Services.Weather.Interfaces;
using CyleRa.Compete.Util;
using AInterpolator = Android.Views.Animations.IInterpolator;
using LinearInterpolator = Android.Views.Animations.LinearInterpolator;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using CyleRa.Compete.Droid.Features.CoursePlay.Adapters;
using AndroidX.Core.Content;
using AndroidX.Fragment.App;
using AndroidX.Core.Widget;
using Android.Content;
using Android.Views.Animations;
using System.Collections.Generic;
using Java.Lang;
using CyleRa.Social.ViewModels.Utils;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments
{
    public abstract class BaseScoringMapFragment : BaseFragment,
        IOnMapReadyCallback, IRoundScoringMapViewManager, IRoundScoringGpsViewManager,
        GoogleMap.IOnMarkerDragListener, GoogleMap.IOnMarkerClickListener
    {
        //---------------------------------------------
        // Properties
        //---------------------------------------------

        private bool _isViewLoaded;

        /// <summary>
        /// Read only by the view model factories during OnCreate, so they must be usable before any
        /// view exists.
        /// </summary>
        protected abstract IDeviceLocationManager LocationManager { get; }
        protected abstract IDeviceAltimeterManager AltimeterManager { get; }
        protected abstract IRoundSettingsService RoundSettingsService { get; }
        protected abstract IWeatherService WeatherService { get; }

        /// <summary>
        /// FIFO queue of map work requested while MapView is still null.
        /// InvokeDeferredMapOperations empties it once the map is ready.
        /// </summary>
        protected Queue<Action> DeferredMapOperations { get; } = new Queue<Action>();

        protected IRoundGameManager RoundGameManager { get; set; }

        protected RoundScoringMapViewModel MapViewModel { get; set; }
        protected RoundScoringGpsViewModel GpsViewModel { get; set; }

        /// <summary>
        /// The line drawn through the shot, center and hole markers. UpdateMapOverlays removes it
        /// and draws a new one on each call.
        /// </summary>
        protected Polyline ShotCenterHoleTrace { get; set; }

        /// <summary>
        /// These five are created and added to the map together by CreateAnnotationsIfNeeded.
        /// </summary>
        protected MapAnnotation HoleAnnotation { get; set; }
        protected MapAnnotation CenterAnnotation { get; set; }
        protected MapAnnotation ShotAnnotation { get; set; }
        protected MapAnnotation CenterBackAnnotation { get; set; }
        protected MapAnnotation CenterFrontAnnotation { get; set; }

        /// <summary>
        /// True only when all five annotations exist. If any one is null, CreateAnnotationsIfNeeded
        /// builds all five again.
        /// </summary>
        protected bool HasAnnotations => HoleAnnotation != null && CenterAnnotation != null &&
                                         ShotAnnotation != null && CenterFrontAnnotation != null &&
                                         CenterBackAnnotation != null;

        protected ViewGroup MapContainer { get; set; }
        protected SupportMapFragment MapFragment { get; set; }
        /// <summary>
        /// Stays null until OnMapReady. TryMapOperation decides between running and deferring by
        /// checking it for null.
        /// </summary>
        protected GoogleMap MapView { get; set; }

        protected TextView WindSpeedLabel { get; set; }
        protected TextView WindDirectionLabel { get; set; }

        protected View WindArrowView { get; set; }
        protected View DistancesView { get; set; }
        protected TextView DistanceFrontLabel { get; set; }
        protected TextView DistanceBackLabel { get; set; }

        protected TextView AltitudeValueLabel { get; set; }

        protected View RightOverlayView { get; set; }
        protected View LeaderboardView { get; set; }
        protected ImageButton LeaderboardButton { get; set; }

        protected View ScoreStatsView { get; set; }

        protected TextView GrossToParLabel { get; set; }
        protected TextView NetToParLabel { get; set; }
        protected View NetToParContainerView { get; set; }

        protected ImageView DistanceExtrasIndicatorView { get; set; }
        protected View DistanceExtrasView { get; set; }
        protected RecyclerView DistanceExtrasTableView { get; set; }

        protected ImageButton ResetMapButton { get; set; }

        //---------------------------------------------
        // Delegates
        //---------------------------------------------

        public Action ViewLeaderboard { get; set; }
        /// <summary>
        /// The click handlers call these with a null check, so leaving one unassigned makes its tap
        /// do nothing.
        /// </summary>
        public Action ViewFullScorecard { get; set; }

        //---------------------------------------------
        // Lifecycle
        //---------------------------------------------

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Must be assigned before the factories run, because both view model constructors
            // receive it.
            RoundGameManager = Locator.Get<IRoundGameManager>();
            MapViewModel = CreateMapViewModel();
            GpsViewModel = CreateGpsViewModel();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
            Bundle savedInstanceState)
        {
            // Inflated without attaching to the container; the fragment returns the view and the
            // framework attaches it.
            var view = inflater.Inflate(Resource.Layout.activity_scoringmap, container, false);

            // SetupView must run first, because the setup steps after it use the views it looks
            // up.
            SetupView(view);
            SetupMapView();
            SetupOverlayViews();
            SetupDistanceExtrasView();

            return view;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            // Both view models were created in OnCreate, and they are disposed after the base
            // dispose.
            MapViewModel.Dispose();
            GpsViewModel.Dispose();
        }

        public override void OnStart()
        {
            base.OnStart();

            MapViewModel.ViewActivated();
            GpsViewModel.ViewActivated();
        }

        public override void OnResume()
        {
            base.OnResume();

            // Subscribed only while resumed and removed again in OnPause. This keeps the handler
            // from piling up over repeated resume cycles.
            RoundGameManager.SelectedHoleChanged += OnSelectedHoleChanged;
        }

        public override void OnPause()
        {
            base.OnPause();

            RoundGameManager.SelectedHoleChanged -= OnSelectedHoleChanged;
        }

        public override void OnDestroy()
        {
            base.OnDestroy();

            MapViewModel.ViewDeactivated();
            GpsViewModel.ViewDeactivated();
        }

        //---------------------------------------------
        // Create view models
        //---------------------------------------------

        protected virtual RoundScoringMapViewModel CreateMapViewModel()
        {
            // Passing this makes the fragment the view model's view manager, which is how the
            // callbacks below get invoked.
            return new RoundScoringMapViewModel(this, RoundGameManager,
                RoundSettingsService, LocationManager);
        }

        protected virtual RoundScoringGpsViewModel CreateGpsViewModel()
        {
            return new RoundScoringGpsViewModel(this, RoundGameManager,
                RoundSettingsService, WeatherService, AltimeterManager);
        }

        public void NotifyRoundGameLoaded()
        {
            // A missing round game counts as not a competition. For example, RoundGame null gives
            // false, and the leaderboard stays Gone.
            var isCompetitionRound = RoundGameManager.RoundGame?.IsCompetitionRound ?? false;
            LeaderboardView.Visibility = !isCompetitionRound
                ? ViewStates.Gone
                : ViewStates.Visible;
        }

        //---------------------------------------------
        // Events
        //---------------------------------------------

        protected void OnSelectedHoleChanged(object sender, EventArgs e)
        {
            // Posts the update to the UI thread rather than touching views on whichever thread
            // raised the event.
            ThreadingUtil.RunOnUiThread(this, UpdateDistanceExtrasView);
        }

        //---------------------------------------------
        // IRoundScoringMapViewManager
        //---------------------------------------------

        public void OnMapViewPortUpdated()
        {
            // Deferred until the map exists, so a view port that arrives early is applied as soon
            // as OnMapReady runs.
            TryMapOperation(() =>
            {
                var mapViewPort = MapViewModel.MapViewPort;
                // Heading becomes the camera bearing in degrees and ZoomLevel becomes the zoom.
                // Both are narrowed to float.
                var cameraPosition =
                    new CameraPosition.Builder()
                    .Target(CoordinateUtil.ToLatLng(mapViewPort.Center))
                    .Bearing(((float)mapViewPort.Heading))
                    .Zoom(((float)mapViewPort.ZoomLevel))
                    .Build();

                var cameraUpdate = CameraUpdateFactory.NewCameraPosition(cameraPosition);
                // The camera animation raises CameraChange, and OnRegionChanged then re-aims the
                // wind arrow for the new bearing.
                MapView.AnimateCamera(cameraUpdate);

                _isViewLoaded = true;
            });
        }

        public void OnMapItemsUpdated()
        {
            TryMapOperation(() =>
            {
                // The first update after the map is ready creates the markers. Later updates only
                // move and restyle them.
                CreateAnnotationsIfNeeded();

                HoleAnnotation?.UpdateMarkerPosition();
                CenterAnnotation?.UpdateMarkerPosition();
                ShotAnnotation?.UpdateMarkerPosition();
                CenterBackAnnotation?.UpdateMarkerPosition();
                CenterFrontAnnotation?.UpdateMarkerPosition();

                // Marker UI is refreshed for four annotations; the hole annotation only has its
                // position updated.
                CenterAnnotation?.UpdateMarkerUi();
                ShotAnnotation?.UpdateMarkerUi();
                CenterBackAnnotation?.UpdateMarkerUi();
                CenterFrontAnnotation?.UpdateMarkerUi();

                // Must come after the position updates, because the trace is drawn from the
                // markers' current positions.
                UpdateMapOverlays();
            });
        }

        public void EmitHapticFeedback()
        {
        }

        //---------------------------------------------
        // IRoundScoringGpsViewManager
        //---------------------------------------------

        public void OnScoreStatsUpdated()
        {
            GrossToParLabel.Text = GpsViewModel.GrossToParText;
            NetToParLabel.Text = GpsViewModel.NetToParText;
            // The net to par row is shown only when the view model reports handicap scoring.
            NetToParContainerView.Visibility = GpsViewModel.IsHandicapScoring
                ? ViewStates.Visible
                : ViewStates.Gone;
        }

        public void OnGpsStatsUpdated()
        {
            DistanceFrontLabel.Text = GpsViewModel.DistanceFrontText;
            DistanceBackLabel.Text = GpsViewModel.DistanceBackText;
        }

        public void OnAltitudeStatsUpdated()
        {
            AltitudeValueLabel.Text = GpsViewModel.AltitudeValueText;
        }

        public void OnGpsWeatherUpdated()
        {
            WindSpeedLabel.Text = GpsViewModel.WindSpeedText;
            WindDirectionLabel.Text = GpsViewModel.WindDirectionText;

            // Runs through TryMapOperation because UpdateWindArrow reads the camera bearing from
            // MapView.
            TryMapOperation(UpdateWindArrow);
        }

        /// <summary>
        /// No weather is known for the shot: the wind shows the placeholder.
        /// </summary>
        public void OnGpsWeatherUnvailable()
        {
            WindSpeedLabel.Text = TextResource.ValuePlaceholder;
            WindDirectionLabel.Text = TextResource.ValuePlaceholder;
        }

        //---------------------------------------------
        // Layout Subtleties
        //---------------------------------------------

        protected virtual void SetupView(View view)
        {
            MapContainer = view.FindViewById<ViewGroup>(Resource.Id.map_container);
            WindSpeedLabel = view.FindViewById<TextView>(Resource.Id.wind_speed_label);
            WindDirectionLabel = view.FindViewById<TextView>(Resource.Id.wind_direction_label);
            WindArrowView = view.FindViewById<View>(Resource.Id.wind_arrow_view);
            DistancesView = view.FindViewById<View>(Resource.Id.distances_view);
            DistanceFrontLabel = view.FindViewById<TextView>(Resource.Id.distance_front_label);
            DistanceBackLabel = view.FindViewById<TextView>(Resource.Id.distance_back_label);
            AltitudeValueLabel = view.FindViewById<TextView>(Resource.Id.altitude_value_label);
            RightOverlayView = view.FindViewById<View>(Resource.Id.right_overlay_view);
            LeaderboardView = view.FindViewById<View>(Resource.Id.leaderboard_view);
            LeaderboardButton = view.FindViewById<ImageButton>(Resource.Id.leaderboard_button);
            ScoreStatsView = view.FindViewById<View>(Resource.Id.score_stats_view);
            GrossToParLabel = view.FindViewById<TextView>(Resource.Id.gross_to_par_label);
            NetToParLabel = view.FindViewById<TextView>(Resource.Id.net_to_par_label);
            NetToParContainerView = view.FindViewById<View>(Resource.Id.net_to_par_container_view);
            DistanceExtrasIndicatorView = view.FindViewById<ImageView>(Resource.Id.distance_extras_indicator_view);
            DistanceExtrasTableView = view.FindViewById<RecyclerView>(Resource.Id.distance_extras_table_view);
            ResetMapButton = view.FindViewById<ImageButton>(Resource.Id.reset_map_button);
        }

        protected virtual void SetupMapView()
        {
            // The map fragment is placed into map_container by the child fragment manager.
            // GetMapAsync later calls OnMapReady on this fragment.
            MapFragment = new SupportMapFragment();
            ChildFragmentManager.BeginTransaction()
                .Replace(Resource.Id.map_container, MapFragment).Commit();
            MapFragment.GetMapAsync(this);
        }

        protected void SetupOverlayViews()
        {
            ResetMapButton.Click += (sender, e) =>
            {
                MapViewModel.ResetMap();
            };

            DistancesView.Clickable = true;
            DistancesView.Click += (sender, e) =>
            {
                ToggleDistanceExtrasView(true);
            };

            ScoreStatsView.Clickable = true;
            ScoreStatsView.Click += (sender, e) =>
            {
                ViewFullScorecard?.Invoke();
            };

            // Starts hidden; NotifyRoundGameLoaded shows it once the round turns out to be a
            // competition.
            LeaderboardView.Visibility = ViewStates.Gone;
            LeaderboardButton.Click += (sender, e) =>
            {
                ViewLeaderboard?.Invoke();
            };
        }

        protected void SetupDistanceExtrasView()
        {
        }

        //---------------------------------------------
        // Class implementations
        //---------------------------------------------

        public virtual void OnMapReady(GoogleMap googleMap)
        {
            MapView = googleMap;
            // Satellite imagery with the user's location dot. The compass, location button and
            // toolbar are turned off, so the overlays own the screen edges.
            MapView.MapType = GoogleMap.MapTypeSatellite;
            MapView.TrafficEnabled = false;
            MapView.MyLocationEnabled = true;

            var uiSettings = MapView.UiSettings;
            uiSettings.CompassEnabled = false;
            uiSettings.MyLocationButtonEnabled = false;
            uiSettings.MapToolbarEnabled = false;

            // Every camera move re-aims the wind arrow, so it stays relative to the map's current
            // bearing.
            MapView.CameraChange += OnRegionChanged;
            MapView.SetOnMarkerClickListener(this);
            MapView.SetOnMarkerDragListener(this);

            // Padding keeps the camera target clear of the overlays. For example, with a 120 px
            // distances view and 44 dp at 2x density being 88 px, the top padding is 208 px.
            // Height is 0 if the view has not been laid out yet.
            var topPadding = DistancesView.Height + GraphicsUtil.DipToPx(44);
            var bottomPadding = GraphicsUtil.DipToPx(112);
            MapView.SetPadding(0, topPadding, 0, bottomPadding);

            // MapView is set by now, so the queued work can safely use it.
            InvokeDeferredMapOperations();
        }

        protected virtual void TryMapOperation(Action action)
        {
            // A null action is rejected here rather than queued, so it cannot fail later while the
            // queue is being drained.
            if (action == null)
            {
                throw new ArgumentNullException(nameof(action));
            }

            if (MapView == null)
            {
                DeferredMapOperations.Enqueue(action);
            }
            else
            {
                action?.Invoke();
            }
        }

        protected virtual void InvokeDeferredMapOperations()
        {
            // Dequeues in FIFO order, so deferred updates apply in the order they were requested.
            // If one action throws, the drain stops and the remaining actions stay queued.
            while (DeferredMapOperations.Count > 0)
            {
                DeferredMapOperations.Dequeue().Invoke();
            }
        }

        protected void UpdateWindArrow()
        {
            // This needs MapView to be set. OnGpsWeatherUpdated calls it through TryMapOperation.
            var cameraPosition = MapView.CameraPosition;
            var mapHeading = cameraPosition.Bearing;
            // The view model converts the wind angle into one relative to the map's bearing, so
            // the arrow reads correctly on a rotated map.
            var windAngleDegrees = ((float)GpsViewModel.GetHeadingAdjustedWindAngle(mapHeading));

            // RotateAnimation only changes how the arrow is drawn, on top of Rotation, so it turns
            // by the difference. Setting Rotation when the animation ends makes the final angle
            // stick, so the next animation starts from it.
            var animationListener = new AnimationListener()
            {
                AnimationEnd = (animation) =>
                {
                    WindArrowView.ClearAnimation();
                    // Clearing the animation first drops the FillAfter transform, so the arrow
                    // does not end up rotated twice.
                    WindArrowView.Rotation = windAngleDegrees;
                }
            };

            // Example: Rotation is 30 and the target is 90, so the arrow animates from 0 to 60
            // about its center over 300 ms, and Rotation is then set to 90. FillAfter holds the
            // end pose until the listener runs.
            var animation = new RotateAnimation(0f, windAngleDegrees - WindArrowView.Rotation,
                Dimension.RelativeToSelf, 0.5f, Dimension.RelativeToSelf, 0.5f)
            {
                Interpolator = new LinearInterpolator(),
                Duration = 300,
                FillEnabled = true,
                FillAfter = true
            };

            animation.SetAnimationListener(animationListener);
            WindArrowView.StartAnimation(animation);
        }

        protected void UpdateDistanceExtrasView()
        {
        }

        protected bool IsDistanceExtrasViewHidden()
        {
            return true;
        }

        protected void SetDistanceExtrasViewHidden(bool hidden, bool animated)
        {
        }

        protected void ToggleDistanceExtrasView(bool animated)
        {
            if (IsDistanceExtrasViewHidden())
            {
                SetDistanceExtrasViewHidden(false, animated);
            }
            else
            {
                SetDistanceExtrasViewHidden(true, animated);
            }
        }

        protected void CreateAnnotationsIfNeeded()
        {
            // Guarded so the markers are added to the map only once while all five exist.
            if (!HasAnnotations)
            {
                HoleAnnotation = new HolePinAnnotation(Context, MapViewModel.HoleItem);
                CenterAnnotation = new CenterPinAnnotation(Context, MapViewModel.CenterItem);
                ShotAnnotation = new ShotPinAnnotation(Context, MapViewModel.ShotItem);
                CenterBackAnnotation = new TextAnnotation(Context, MapViewModel.CenterBackItem);
                CenterFrontAnnotation = new TextAnnotation(Context, MapViewModel.CenterFrontItem);

                // AddToMap needs a non-null MapView, which is why this runs only through
                // TryMapOperation.
                HoleAnnotation.AddToMap(MapView);
                CenterAnnotation.AddToMap(MapView);
                ShotAnnotation.AddToMap(MapView);
                CenterBackAnnotation.AddToMap(MapView);
                CenterFrontAnnotation.AddToMap(MapView);
            }
        }

        protected virtual void UpdateMapOverlays()
        {
            // The old line is removed first so only one trace is on the map at a time.
            ShotCenterHoleTrace?.Remove();

            // Points run shot, then center, then hole. This needs all three annotations, which
            // CreateAnnotationsIfNeeded has made by this point.
            var polylineOptions = new PolylineOptions()
                .Add(ShotAnnotation.Marker.Position)
                .Add(CenterAnnotation.Marker.Position)
                .Add(HoleAnnotation.Marker.Position)
                .InvokeWidth(GraphicsUtil.DipToPx(2))
                .Clickable(false);

            // Context is null while the fragment is detached. In that case the polyline keeps its
            // default color.
            if (Context != null)
            {
                var shotCenterHoleTraceColor = ContextCompat.GetColor(Context, Resource.Color.map_annotation_lines_color_50);
                polylineOptions = polylineOptions.InvokeColor(shotCenterHoleTraceColor);
            }

            ShotCenterHoleTrace = MapView.AddPolyline(polylineOptions);
        }

        protected void OnRegionChanged(object sender, Android.Gms.Maps.GoogleMap.CameraChangeEventArgs e)
        {
            UpdateWindArrow();
        }

        //---------------------------------------------
        // Android.Gms.Maps.GoogleMap.IOnMarkerDragListener
        //---------------------------------------------

        public void OnMarkerDragStart(Marker marker)
        {
        }

        public void OnMarkerDragEnd(Marker marker)
        {
        }

        public void OnMarkerDrag(Marker marker)
        {
            // Only the hole and center markers forward drags to the view model; drags of any other
            // marker are ignored here.
            var coordinate = CoordinateUtil.ToCoordinate(marker.Position);

            if (marker.Equals(HoleAnnotation.Marker))
            {
                MapViewModel.HoleItemDragged(coordinate);
            }

            if (marker.Equals(CenterAnnotation.Marker))
            {
                MapViewModel.CenterItemDragged(coordinate);
            }
        }

        //---------------------------------------------
        // Android.Gms.Maps.GoogleMap.IOnMarkerClickListener
        //---------------------------------------------

        public bool OnMarkerClick(Marker marker)
        {
            // Returning true consumes the click, so the map skips its default handling, such as
            // opening an info window or moving the camera to the marker.
            return true;
        }
    }
}
