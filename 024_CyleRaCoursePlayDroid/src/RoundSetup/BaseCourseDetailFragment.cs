/*
 * Shows one course's details (information block, address, phone and a map marker) and lets the
 * user pick that course before moving on to round setup. Between OnStart and OnStop the fragment
 * is RoundSetupManager's course detail presenter. On start it raises QueryCourseDetailEvent when
 * data is missing, and the manager's reply arrives through OnCourseDetail, which moves to the UI
 * thread, stores the data and redraws. The map marker needs both the asynchronously delivered
 * GoogleMap and a LatLng taken from the first course data, so whichever arrives second triggers
 * the drawing. Tapping select opens the subclass's round detail fragment with this fragment's
 * Arguments.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Net;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using AndroidX.SwipeRefreshLayout.Widget;
using CyleRa.CoursePlay.CourseSearch.Model;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.CoursePlay.Module.View;
using CyleRa.CoursePlay.Service;
using CyleRa.CoursePlay.Service.CourseHoleLookup.HoleGps.Model;
using CyleRa.CoursePlay.Service.RoundSetup;
using CyleRa.CoursePlay.Service.Views;
using CyleRa.Mobile.AppStyle.Droid;
using Cylera.Mobile.Services.Common.EventArguments;
using Uri = Android.Net.Uri;

namespace CyleRa.CoursePlay.Droid.RoundSetup
{
    /// <summary>
    /// Subclasses supply only NewRoundDetailFragment. The embedded MapView gets its lifecycle calls
    /// forwarded from OnCreateView, OnResume, OnDestroy and OnLowMemory.
    /// </summary>
    public abstract class BaseCourseDetailFragment : BaseRoundSetupFragment, ICourseDetailPresenter, IOnMapReadyCallback
    {
        protected SwipeRefreshLayout swipeRefresh;
        protected CourseInformationView courseInformationView;
        protected MapView mapView;
        protected TextView addressView;
        protected TextView favoriteView;
        protected TextView phoneView;
        protected TextView selectView;


        /// <summary>
        /// A null, empty or whitespace id stops OnStart from querying, so the screen stays
        /// unfilled.
        /// </summary>
        public virtual string CourseId => RoundSetupManager.SelectedCourseId;

        /// <summary>
        /// These stay null until OnCourseDetail delivers data, and OnUiThreadUpdateUi accepts that
        /// state. OnCourseDetail overwrites all three together, nulls included.
        /// </summary>
        protected IMinimalCourseInformation _courseInformation;
        protected IList<TeeDetail> _teeDetails;
        protected ScorecardResponse _scorecardData;

        protected float MarkerHue;
        protected GoogleMap mMap;
        /// <summary>
        /// Set only once, from the first course information, so later updates never move the
        /// marker. While it is null, SetMarker does nothing.
        /// </summary>
        protected LatLng LatLng;
        protected string MarkerName;

        protected float MapZoomLevel = 13;

        public override View OnCreateView(LayoutInflater inflater, Android.Views.ViewGroup container,
            Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_course_detail_course_play, container, false);

            swipeRefresh = view.FindViewById<SwipeRefreshLayout>(Resource.Id.swipe_refresh);
            SwipeRefreshUtil.SetSwipeRefreshColors(swipeRefresh);
            // The pull gesture is disabled, so the spinner only mirrors the manager's loading
            // flag.
            swipeRefresh.Enabled = false;

            var courseInformationContainer = view.FindViewById(Resource.Id.information_container);
            courseInformationView = new CourseInformationView(courseInformationContainer);

            mapView = view.FindViewById<MapView>(Resource.Id.map_view);
            addressView = view.FindViewById<TextView>(Resource.Id.address);
            favoriteView = view.FindViewById<TextView>(Resource.Id.favorite);
            phoneView = view.FindViewById<TextView>(Resource.Id.phone);
            selectView = view.FindViewById<TextView>(Resource.Id.select);
            selectView.Text = RoundSetupResource.SelectCourseAction;

            // MapView must receive OnCreate before GetMapAsync. The map itself arrives later
            // through OnMapReady.
            mapView.OnCreate(savedInstanceState);
            mapView.GetMapAsync(this);

            return view;
        }

        public override void OnStart()
        {
            base.OnStart();

            // Registering here routes the manager's callbacks to this instance. OnStop clears the
            // registration.
            RoundSetupManager.CourseDetailPresenter = this;

            addressView.Click += OnUserAction;
            favoriteView.Click += OnUserAction;
            phoneView.Click += OnUserAction;
            selectView.Click += OnUserAction;

            // Queries only when a course is selected and either the information or the tee details
            // is still missing, so coming back with both already held skips the request.
            if (!string.IsNullOrWhiteSpace(CourseId) && (_courseInformation == null || _teeDetails == null))
            {
                QueryCourseDetailEvent?.Invoke(null, new StringEventArgs(CourseId));
            }

            // Renders right away from the current state, which may still be all null.
            OnUiThreadUpdateLoadingUi();
            OnUiThreadUpdateUi();
        }

        public override void OnResume()
        {
            base.OnResume();

            mapView.OnResume();
            // Re-centres the camera and adds the marker again once both the map and the position
            // are known.
            SetMarker();

            BaseCoursePlayModuleActivity.SetScreenTitle(this, RoundSetupResource.CourseDetailScreenTitle);
        }

        public override void OnStop()
        {
            // Mirrors the subscriptions in OnStart. Without this, each restart would attach
            // OnUserAction one more time.
            addressView.Click -= OnUserAction;
            favoriteView.Click -= OnUserAction;
            phoneView.Click -= OnUserAction;
            selectView.Click -= OnUserAction;

            RoundSetupManager.CourseDetailPresenter = null;
            base.OnStop();
        }

        public override void OnDestroy()
        {
            mapView.OnDestroy();
            base.OnDestroy();
        }

        public override void OnLowMemory()
        {
            mapView.OnLowMemory();
            base.OnLowMemory();
        }

        public void OnMapReady(GoogleMap googleMap)
        {
            mMap = googleMap;
            SetMarker();
        }

        protected virtual void SetMarker()
        {
            // Both must exist. Whichever of OnMapReady or OnUiThreadUpdateUi provides the second
            // one ends up drawing.
            if (mMap == null || LatLng == null) return;

            mMap.UiSettings.MapToolbarEnabled = true;

            var position = LatLng;
            var cameraPosition = new CameraPosition.Builder().Target(position).Zoom(MapZoomLevel).Build();
            mMap.MoveCamera(CameraUpdateFactory.NewCameraPosition(cameraPosition));

            var markerOptions = GetMarkerOptions(position, MarkerHue, MarkerName);
            var marker = mMap.AddMarker(markerOptions);
            // Opens the info window so the course name shows without a tap.
            marker.ShowInfoWindow();
        }

        protected virtual MarkerOptions GetMarkerOptions(LatLng location, float hue, string title)
        {
            var result = new MarkerOptions();

            result.SetPosition(location);
            result.SetTitle(title);
            // Tints the default pin. MarkerHue is 0 unless a subclass sets it.
            result.SetIcon(BitmapDescriptorFactory.DefaultMarker(hue));

            return result;
        }

        protected virtual void OnUiThreadUpdateLoadingUi()
        {
            swipeRefresh.Refreshing = RoundSetupManager.IsLoadingCourseDetail();
        }

        protected virtual void OnUiThreadUpdateUi()
        {
            // Before data loads, CourseDetailAddress receives null and the phone text is null.
            addressView.Text = RoundSetupResource.CourseDetailAddress(_courseInformation?.Address);
            favoriteView.Text = RoundSetupResource.AddToFavorites;
            phoneView.Text = _courseInformation?.PhoneNumber;

            if (_courseInformation != null)
            {
                CourseInformationItemViewUtil.SetUi(
                    courseInformationView,
                    CourseId, _courseInformation,
                    _teeDetails,
                    _scorecardData,
                    RoundSetupManager.ScoringUserGender);
                // Only on the first data arrival. Later data keeps the original position and name.
                if (LatLng == null)
                {
                    var geoCoordinate = _courseInformation.GeoCoordinate;
                    LatLng = new LatLng(geoCoordinate.Lat, geoCoordinate.Lon);
                    MarkerName = _courseInformation.Name;
                    SetMarker();
                }
            }
        }

        protected virtual void OpenNextScreen()
        {
            // Forwards this fragment's Arguments unchanged to the next screen.
            ShowFragment(NewRoundDetailFragment(), Arguments);
        }

        protected abstract Fragment NewRoundDetailFragment();

        protected virtual void OnUserAction(object sender, System.EventArgs args)
        {
            // Matches the sender by reference against the four views. A sender that matches none
            // is ignored.
            var _listenerView = sender as View;

            if (_listenerView == addressView)
            {
                OpenMaps();
                return;
            }

            if (_listenerView == phoneView)
            {
                CallPhoneNumber();
                return;
            }

            if (_listenerView == favoriteView)
            {
                ToggleFavorites();
                return;
            }

            if (_listenerView == selectView)
            {
                OpenNextScreen();
            }
        }

        protected virtual void OpenMaps()
        {
            // Nothing happens if the address is tapped before course information has loaded.
            if (_courseInformation == null) return;
            var geoCoordinate = _courseInformation.GeoCoordinate;
            // Implicitly allow the user to select a maps application (via Intent.ACTION_VIEW)
            var geoUri = Uri.Parse($"geo:0,0?q={geoCoordinate.Lat},{geoCoordinate.Lon} ({_courseInformation.Name})");
            var mapIntent = new Intent(Intent.ActionView, geoUri);
            // Starts the activity only when some installed app can handle the geo URI. Otherwise
            // the tap does nothing.
            if (mapIntent.ResolveActivity(Activity.PackageManager) != null)
            {
                StartActivity(mapIntent);
            }
        }

        protected virtual void CallPhoneNumber()
        {
            var numberString = _courseInformation?.PhoneNumber;
            // Before data loads the number is null and the URI is just "tel:". ACTION_DIAL only
            // opens the dialer prefilled and does not place the call.
            var numberUri = Uri.Parse("tel:" + numberString);
            var intent = new Intent(Intent.ActionDial, numberUri);
            StartActivity(intent);
        }

        protected virtual void ToggleFavorites()
        {
        }

        /// <summary>
        /// Raised with a null sender and the course id as its value.
        /// </summary>
        public event EventHandler<StringEventArgs> QueryCourseDetailEvent;

        public virtual void UpdateLoadingUi()
        {
            // Manager callbacks are marshalled to the UI thread before any view is touched.
            RunActionOnUiThread(OnUiThreadUpdateLoadingUi);
        }

        public void OnCourseDetail(IMinimalCourseInformation information, IList<TeeDetail> teeDetails, ScorecardResponse scorecardData)
        {
            RunActionOnUiThread(() => { OnUiThreadOnCourseDetail(information, teeDetails, scorecardData); });
        }

        public virtual void OnCourseDetailException(Exception e)
        {
            RunActionOnUiThread(() => { ShowErrorDialog(e); });
        }

        protected virtual void OnUiThreadOnCourseDetail(IMinimalCourseInformation information, IList<TeeDetail> teeDetails, ScorecardResponse scorecardData)
        {
            _courseInformation = information;
            _teeDetails = teeDetails;
            _scorecardData = scorecardData;

            OnUiThreadUpdateUi();
        }
    }
}
