/*
 * Abstract fragment that shows search results as price markers on a Google map, with a
 * bottom-sheet carousel (ViewPager) of the same items. OnCreate creates the view model once.
 * OnCreateView wires the toolbar and bottom sheet and starts the map fragment, whose ready
 * callback runs SetupMap and asks the view model for the first results. The view model answers
 * through the ISearchMapResultViewManager methods: OnResultsLoaded rebuilds the pager and the
 * markers on the UI thread, and the error methods show a dialog. Marker taps and page swipes both
 * go through ViewModel.OnLocationSelected, while SelectedMapIndex and SelectedCarouselIndex let it
 * move the map or the pager. Items, markerSelected, keepZoom and firstTime are shared across these
 * callbacks, and SetupMap must run before AddMarkersToMap, since it uses Map and MapInfo.
 */
using Android.Animation;
using Android.App;
using Android.Content;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.OS;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using AndroidX.CoordinatorLayout.Widget;
using AndroidX.Fragment.App;
using AndroidX.ViewPager.Widget;
using Com.Google.Maps.Android.Clustering;
using Com.Google.Maps.Android.Clustering.View;
using Cylera.Mobile.TeetimeResult.Droid.Helpers;
using Cylera.Mobile.TeetimeResult.Droid.Views.Filters;
using Cylera.Mobile.TeetimeResult.Droid.Views.Utils;
using Cylera.Mobile.TeetimesResult.Exceptions;
using Cylera.Mobile.Services.Common.Managers;
using Cylera.Mobile.TeetimesResult.Models;
using Cylera.Mobile.TeetimesResult.ViewModels;
using Cylera.Mobile.TeetimesResult.ViewModels.Utils;
using Google.Android.Material.BottomSheet;
using Google.Android.Material.FloatingActionButton;
using Google.Android.Material.Snackbar;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Android.Graphics;

namespace Cylera.Mobile.TeetimeResult.Droid.Views
{
    /// <summary>
    /// Subclasses supply OnItemClick and UseExpandedTeetimeView and may override the virtual steps,
    /// such as CreateViewModel or InitializeMapFragment, to change how the screen is built.
    /// </summary>
    public abstract class MapSearchView : AndroidX.Fragment.App.Fragment, ISearchMapResultViewManager, IOnMapReadyCallback, IMapViewProvider, ViewPager.IOnPageChangeListener, IViewFilterProvider
    {
        /// <summary>
        /// In dp; InitializeBottomSheet converts it to pixels with UiUtils.DipToPx.
        /// </summary>
        private const int BottomSheetPeekHeight = 50;
        /// <summary>
        /// These four values go straight to GoogleMap.SetPadding, which takes raw pixels, so they
        /// are not scaled by screen density.
        /// </summary>
        private const int ResultLeftPadding = 14;
        private const int ResultTopPadding = 70;
        private const int ResultPaddingRight = 14;
        private const int ResultPaddingBottom = 0;
        /// <summary>
        /// Milliseconds for the camera animation that centres a selected marker.
        /// </summary>
        private const int markerAnimCameraDuration = 500;
        /// <summary>
        /// Padding handed with the result bounds to MapInfo.UpdateCamera when the camera is fitted
        /// to all markers.
        /// </summary>
        private const int SearchViewMapPadding = 50;
        /// <summary>
        /// Custom Snackbar duration in milliseconds, used for the radius warning in RedoSearch.
        /// </summary>
        private const int SnackbarDuration = 5000;

        protected AndroidX.AppCompat.Widget.Toolbar toolbar;
        /// <summary>
        /// Counts OnItemRendered callbacks since the last AddMarkersToMap; when it reaches
        /// Items.Count, the first marker is selected.
        /// </summary>
        private int itemRenderedCount;

        protected CoordinatorLayout CoordinatorLy { get; set; }
        protected TextView Label { get; set; }
        protected TextView RefreshLabel { get; set; }
        protected View BottomSheet { get; set; }
        protected ViewPager ViewPager { get; set; }
        protected View HeaderLy { get; set; }
        protected TextView HeaderCourseName { get; set; }
        protected FloatingActionButton FloatingBtn { get; set; }
        protected BottomSheetBehavior BottomSheetBehavior { get; set; }
        protected ClusterManager ClusterManager { get; set; }
        protected PriceRenderer PriceRenderer { get; set; }
        protected MapSlidePagerAdapter Adapter { get; set; }
        protected GoogleMap Map { get; set; }
        protected SupportMapFragment MapFragment { get; set; }
        protected MapInfo MapInfo { get; set; }

        #region IViewFilterProvider

        /// <summary>
        /// Always false for the map view.
        /// </summary>
        public bool IsTeetimeFilter => false;

        #endregion

        #region Retained Objects Properties

        public MapResultViewModel ViewModel { get; private set; }

        public static string TagName => "TAG_MapSearchView";
        //It changes when an item is clicked related to marker status.

        protected bool keepZoom = false;
        /// <summary>
        /// Set by OnSelectMarker just before its camera animation, so OnCameraMoveStarted does not
        /// collapse the sheet; OnMapRegionChanged expands the sheet and clears it.
        /// </summary>
        protected bool markerSelected = false;
        protected Android.Animation.Animator fadeShadowAnimator = null;

        //We use this variable to ensure that the following methods are only called once: Initialize/LoadResults(false) 
        //or when it comes from background, LoadResults(true)
        protected bool firstTime = true;
        #endregion

        #region abstract methods

        /// <summary>
        /// Called on the UI thread from OnItemResultClick.
        /// </summary>
        protected abstract void OnItemClick(ItemResult item);

        /// <summary>
        /// Passed to PriceRenderer, MapSlidePagerAdapter and the filters dialog.
        /// </summary>
        protected abstract bool UseExpandedTeetimeView { get; }

        #endregion

        #region Methods
        /// <summary>
        /// The view model is only created while the property is null, so an instance that already
        /// has one keeps it.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            if (ViewModel == null)
            {
                ViewModel = CreateViewModel();
            }
        }

        /// <summary>
        /// The host activity is cast to AppCompatActivity to install the toolbar, so any other host
        /// type throws InvalidCastException.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_map_search_view, container, false);

            this.toolbar = view.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            this.CoordinatorLy = view.FindViewById<CoordinatorLayout>(Resource.Id.coordinator);
            this.BottomSheet = view.FindViewById(Resource.Id.bottom_sheet);
            this.HeaderLy = view.FindViewById(Resource.Id.header);
            this.Label = view.FindViewById<TextView>(Resource.Id.location);
            this.RefreshLabel = view.FindViewById<TextView>(Resource.Id.refresh_map_btn);
            this.ViewPager = view.FindViewById<ViewPager>(Resource.Id.view_pager);
            this.HeaderCourseName = view.FindViewById<TextView>(Resource.Id.header_course_name);
            this.FloatingBtn = view.FindViewById<FloatingActionButton>(Resource.Id.fab_filters);
            this.FloatingBtn.Click += OnFiltersPress;

            RefreshLabel.Visibility = ViewStates.Gone;
            // Tapping the refresh label searches the visible area; keepZoom stops AddMarkersToMap
            // from refitting the camera to the new results. The label stays hidden until the map
            // region changes again.
            RefreshLabel.Click += (b, d) =>
            {
                keepZoom = true;
                this.RedoSearch();
                RefreshLabel.Visibility = ViewStates.Gone;
            };

            var activity = (AndroidX.AppCompat.App.AppCompatActivity)this.Activity;
            activity.SetSupportActionBar(toolbar);
            activity.SupportActionBar.Title = string.Empty;
            activity.SupportActionBar.SetHomeAsUpIndicator(Resource.Drawable.ic_close_white);
            activity.SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            activity.SupportActionBar.SetHomeButtonEnabled(true);
            toolbar.NavigationClick += (sender, e) =>
            {
                activity.OnBackPressed();
            };

            // The bottom sheet is set up first because the map callbacks installed in SetupMap
            // change BottomSheetBehavior.State.
            InitializeBottomSheet();
            InitializeMapFragment();

            // Page changes are delivered to this fragment's OnPageSelected.
            this.ViewPager.AddOnPageChangeListener(this);

            return view;
        }

        /// <summary>
        /// Passes this fragment as the view manager that the view model calls back.
        /// </summary>
        protected virtual MapResultViewModel CreateViewModel()
        {
            return new MapResultViewModel(this, false);
        }

        protected virtual void InitializeBottomSheet()
        {
            // The sheet starts collapsed, showing only the 50 dp peek.
            BottomSheetBehavior = BottomSheetBehavior.From(this.BottomSheet);
            BottomSheetBehavior.PeekHeight = UiUtils.DipToPx(Activity, BottomSheetPeekHeight);
            BottomSheetBehavior.State = Google.Android.Material.BottomSheet.BottomSheetBehavior.StateCollapsed;
            var behaviorCallback = new CustomBottomSheetCallback
            {
                OnSlideAction = (bottomSheet, slideOffset) =>
                {
                    // slideOffset runs from 0 when collapsed to 1 when expanded, so the header
                    // fades out as the sheet opens; halfway (0.5) gives alpha 0.5.
                    float fadeValue = 1 - slideOffset;
                    HeaderLy.Alpha = fadeValue;
                },
                OnStateChangedAction = (bottomSheet, state) =>
                {
                    bool IsStateCollapsed = Google.Android.Material.BottomSheet.BottomSheetBehavior.StateCollapsed == state;
                    // The course name only reacts to taps while collapsed; a tap expands the
                    // sheet.
                    HeaderCourseName.Clickable = IsStateCollapsed;
                    
                    if (IsStateCollapsed)
                    {
                        // The sheet's Tag holds a deferred-hide request: if it holds the Gone
                        // value, the sheet is hidden once it has collapsed and the tag is cleared.
                        // A null tag never matches.
                        if ((int) ViewStates.Gone == (int?) BottomSheet.Tag)
                        {
                            SetBottomSheetVisibility(ViewStates.Gone);
                            BottomSheet.Tag = null;
                        }
                    }
                }
            };
            HeaderCourseName.Click += (b, d) =>
            {
                BottomSheetBehavior.State = Google.Android.Material.BottomSheet.BottomSheetBehavior.StateExpanded;
            };

            BottomSheetBehavior.SetBottomSheetCallback(behaviorCallback);

            this.ViewPager.SetPageTransformer(true, new ZoomOutPageTransformer());
        }

        /// <summary>
        ///Overwrite this method to create your own heirarchy of MapFragment
        /// </summary>
        protected virtual void InitializeMapFragment()
        {
            // Map with no zoom buttons or map toolbar but with a compass.
            GoogleMapOptions options = new GoogleMapOptions()
                        .InvokeZoomControlsEnabled(false)
                        .InvokeCompassEnabled(true)
                        .InvokeMapToolbarEnabled(false);

            // The map fragment replaces the Resource.Id.map container in FragmentManager under the
            // tag "map"; GetMapAsync then calls OnMapReady.
            AndroidX.Fragment.App.FragmentTransaction fragTx = this.FragmentManager.BeginTransaction();
            MapFragment = SupportMapFragment.NewInstance(options);
            fragTx.Replace(Resource.Id.map, MapFragment, "map");
            fragTx.Commit();

            MapFragment.GetMapAsync(this);
        }

        protected virtual void SetBottomSheetVisibility(ViewStates vt)
        {
            BottomSheet.Visibility = vt;
        }

        #region IOnMapReadyCallback
        /// <summary>
        /// Runs once the map is ready; subclasses can override it or SetupMap.
        /// </summary>
        public virtual void OnMapReady(GoogleMap googleMap)
        {
            this.SetupMap(googleMap);
        }

        protected virtual void SetupMap(GoogleMap googleMap)
        {
            this.Map = googleMap;
            // The top padding keeps map controls and fitted bounds clear of the toolbar and
            // labels.
            this.Map.SetPadding(ResultLeftPadding, ResultTopPadding, ResultPaddingRight, ResultPaddingBottom);
            MapInfo = new MapInfo(this.Map, Activity)
            {
                OnCameraMoveStarted = () =>
                {
                    // Camera moves collapse the sheet unless the move comes from selecting a
                    // marker.
                    if (!this.markerSelected)
                    {
                        BottomSheetBehavior.State = Google.Android.Material.BottomSheet.BottomSheetBehavior.StateCollapsed;
                    }
                },

                OnMarkerClick = (marker) =>
                {
                    this.OnSelectMarker(marker);
                }
            };

            // When the visible region settles after a marker selection, the sheet is expanded and
            // the flag cleared. Every region change shows the refresh label and the current
            // radius.
            this.MapInfo.OnMapRegionChanged = (center, r) =>
            {
                if (markerSelected)
                {
                    BottomSheetBehavior.State = Google.Android.Material.BottomSheet.BottomSheetBehavior.StateExpanded;
                    this.markerSelected = false;
                }

                RefreshLabel.Visibility = ViewStates.Visible;
                // With RadiusMilesRounded = 12 the label reads "12 mi". It is grey and normal when
                // above FilterUtil.DistanceMaximum, otherwise white and bold, and both spans cover
                // the whole text.
                var spannable = string.Format("{0} mi", MapInfo.RadiusMilesRounded);
                var spannableString = new SpannableStringBuilder(spannable);
                ForegroundColorSpan fc;
                 StyleSpan sp;
                if (MapInfo.RadiusMilesRounded > FilterUtil.DistanceMaximum)
                {
                    fc = new ForegroundColorSpan(Color.Gray);
                    sp = new StyleSpan(TypefaceStyle.Normal);
                }
                else
                {
                    fc = new ForegroundColorSpan(Color.White);
                    sp = new StyleSpan(TypefaceStyle.Bold);
                }

                spannableString.SetSpan(fc, 0, spannable.Length, SpanTypes.ExclusiveExclusive);
                spannableString.SetSpan(sp, 0, spannable.Length, SpanTypes.ExclusiveExclusive);
                Label.TextFormatted = spannableString;
            };

            // First load after the map exists; clearing firstTime lets later OnResume calls reload
            // instead.
            ViewModel.LoadResults(false);
            firstTime = false; //Prevent consecutive calls
        }
        #endregion
        /// <summary>
        /// On the first resume firstTime is still true, so no load happens before the map is ready;
        /// later resumes reload the results.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();

            //The firstTime evaluation prevent consecutive calls to obtain results and it is set 
            //in OnMapReady method     
            if (!firstTime)
            {
                ViewModel.LoadResults(false);
            }
            SetupFullscreenMargins();
        }

        /// <summary>
        /// Looks up the rendered marker for an Items index; if none is stored, the marker is null
        /// and the other overload does nothing.
        /// </summary>
        public virtual void OnSelectMarker(int index, bool firstTime = false)
        {
            Marker marker;
            PriceRenderer.Markers.TryGetValue(index, out marker);
            OnSelectMarker(marker, firstTime);
        }

        /// <summary>
        /// markerSelected is set before AnimateCamera so the camera-move callback keeps the sheet
        /// open. The view model is notified with true here and with false from OnPageSelected.
        /// </summary>
        public virtual void OnSelectMarker(Marker marker, bool firstTime = false)
        {
            if (marker != null)
            {
                markerSelected = true;
                var clusterItem = (PriceClusterItem)this.PriceRenderer.GetClusterItem(marker);
                this.Map.AnimateCamera(CameraUpdateFactory.NewLatLng(marker.Position), markerAnimCameraDuration, null);
                this.PriceRenderer.SelectMarker(clusterItem);
                ViewModel.OnLocationSelected(clusterItem.Index, true);
            }
        }

        /// <summary>
        /// Rebuilds the clustering from Items. With null or empty Items it returns early, leaving
        /// the current markers in place.
        /// </summary>
        protected virtual void AddMarkersToMap()
        {
            itemRenderedCount = 0;
            bool HasItems = Items?.Count > 0;
            if (!HasItems)
            {
                return;
            }
            // A fresh ClusterManager and PriceRenderer are made on each load, and Map.Clear
            // removes markers from earlier loads.
            ClusterManager?.ClearItems();
            ClusterManager = new ClusterManager(Activity, this.Map);

            this.Map.Clear();

            PriceRenderer = new PriceRenderer(Activity, this.Map, ClusterManager, UseExpandedTeetimeView);
            PriceRenderer.InitializeImageCache();
            // When every item has rendered, the first marker is selected, its course name shown
            // and the busy blocker removed, all on the UI thread.
            PriceRenderer.OnItemRendered = (index) =>
            {
                itemRenderedCount++;
                var IsRenderedCompleted = itemRenderedCount == Items.Count;
                if (IsRenderedCompleted)
                {
                    Activity.InvokeActionOnUiThread(() =>
                    {
                        OnSelectMarker(0, true);
                        var item = Items[0];
                        HeaderCourseName.Text = item.CourseName;
                        ShowFullscreenBlocker(false);
                    });
                }
            };
            ClusterManager.Renderer = PriceRenderer;

            // The key is built from each item's own coordinates. Any later item at an already seen
            // position is shifted 0.01 degrees east so the markers don't overlap; for example, a
            // second item at 33.5,-112.1 is drawn at 33.5,-112.09.
            Dictionary<string, bool> locations = new Dictionary<string, bool>();
            LatLngBounds.Builder builder = new LatLngBounds.Builder();
            for (int i = 0; i < this.Items.Count; i++)
            {
                var item = this.Items[i];
                var latitude = item.Latitude;
                var longitud = item.Longitude;

                var location = $"{latitude},{longitud}";
                if (locations.ContainsKey(location))
                {
                    longitud = longitud + 0.01f;
                }
                else
                {
                    locations[location] = true;
                }
                LatLng coords = new LatLng(latitude, longitud);
                // Index ties the cluster item back to its position in Items, which OnSelectMarker
                // sends to the view model.
                ClusterManager.AddItem(new PriceClusterItem
                {
                    CurrencySymbol = item.CurrencySymbol,
                    IsSymbolOrientedToRight = item.IsSymbolOrientedToRight,
                    MinPriceMainCurrencyValue = item.MinPriceMainCurrencyValue,
                    MinPriceFractionalCurrencyValue = item.MinPriceFractionalCurrencyValue,
                    IsHotDeal = item.IsHotDeal,
                    Position = coords, Index = i
                });
                // The bounds include shifted positions; Build has at least one point because empty
                // lists returned early.
                builder.Include(coords);
            }
            ClusterManager.Cluster();
            // Unless a refresh-label search set keepZoom, the camera is fitted to all results.
            if (!keepZoom)
            {
                LatLngBounds bounds = builder.Build();
                this.MapInfo.UpdateCamera(bounds, SearchViewMapPadding);
            }
        }

        public virtual void OnInitializationError(ModuleDependencyException ex)
        {
        }
        #endregion
        #region ISearchMapResultViewManager
        /// <summary>
        /// Only ItemSummaryResult entries are kept, so every index used by the pager and markers
        /// refers to this filtered list.
        /// </summary>
        public IList<ItemSummaryResult> Items { get; private set; }


        /// <summary>
        /// Items is assigned first; the UI thread then resets the selection, rebuilds the carousel
        /// and then the markers, and shows the sheet.
        /// </summary>
        public virtual void OnResultsLoaded(System.Collections.Generic.List<ItemResult> items, bool IsTimeToRefresh = false)
        {
            Items = items?.OfType<ItemSummaryResult>().ToList();
            Activity.InvokeActionOnUiThread(() =>
            {
                //scroll to first pin when it is a new search
                ViewModel.ResetIndexSelected();

                //Populate Carousel
                InitializeMapSlidePager();
                //Add Pins
                AddMarkersToMap();
                SetBottomSheetVisibility(ViewStates.Visible);
            });
        }

        #region IResultViewManager
        /// <summary>
        /// Moves the click to the UI thread before calling the subclass.
        /// </summary>
        public virtual void OnItemResultClick(ItemResult item)
        {
            Activity.InvokeActionOnUiThread(() =>
            {
                OnItemClick(item);
            });
        }

        public virtual void ActiveSearchDateCorrected(DateTime datetime)
        {
        }

        public virtual void UserPreferedLocationCorrected(UserPreferedLocation location)
        {
        }

        /// <summary>
        /// Items becomes an empty list rather than null, so ShowError's item check hides the bottom
        /// sheet.
        /// </summary>
        protected virtual void ClearMap()
        {
            Activity.InvokeActionOnUiThread(() =>
            {
                Items = new List<ItemSummaryResult>();
                Map?.Clear();
            });
        }

        /// <summary>
        /// ClearMap is called first so that the emptied Items hides the sheet when the error dialog
        /// is shown.
        /// </summary>
        public virtual void OnNoResultsLoaded()
        {
            ClearMap();
            ShowError(Resource.String.no_result_title_txt, Resource.String.no_result_txt);
        }

        public virtual void OnCurrentLocationError(System.Exception ex)
        {
            ShowError(Resource.String.current_location_error_title, Resource.String.current_location_error);
        }

        public virtual void OnApiResultError(System.Exception ex, HttpStatusCode statusCode)
        {
            ShowError(Resource.String.api_result_error_title, Resource.String.api_result_error);
        }

        public virtual void OnConnectivityError(Exception ex)
        {
            ShowError(title: Resource.String.connectivity_error_title,
                      message: Resource.String.connectivity_error);
        }

        public virtual void OnError(Exception ex)
            => ShowError(Resource.String.error_message_title_ttr, Resource.String.error_message_ttr);

        public virtual void OnInitialized()
        {
        }
        #endregion

        /// <summary>
        /// Runs on the UI thread and hides the sheet when there are no items. By default the dialog
        /// can't be cancelled, so the user must press OK, which runs the optional action. The busy
        /// blocker is always removed.
        /// </summary>
        protected virtual void ShowError(int title, int message, bool cancellable=false, Action action=null)
        {
            Activity.InvokeActionOnUiThread(() =>
            {
                bool HasItems = Items?.Count > 0;
                if (!HasItems) //On empty result list hide bottomsheet
                {
                    SetBottomSheetVisibility(ViewStates.Gone);

                }
                AndroidX.AppCompat.App.AlertDialog.Builder builder = new AndroidX.AppCompat.App.AlertDialog.Builder(Activity);
                builder.SetTitle(title);
                builder.SetMessage(message);
                builder.SetCancelable(cancellable);
                builder.SetPositiveButton(Resource.String.error_message_ok_ttr, (sender, e) =>
                {
                    action?.Invoke();
                });

                builder.Show();
                ShowFullscreenBlocker(false);
            });
        }

        /// <summary>
        /// Busy state is shown with the fullscreen blocker fragment.
        /// </summary>
        public virtual void IsBusy(bool busy)
        {
            ShowFullscreenBlocker(busy);
        }

        /// <summary>
        /// Selects a marker by Items index on the UI thread.
        /// </summary>
        public virtual void SelectedMapIndex(int index)
        {
            Activity.InvokeActionOnUiThread(() =>
            {
                OnSelectMarker(index);
            });
        }

        /// <summary>
        /// Expands the sheet and moves the carousel; when the page changes, ViewPager then calls
        /// OnPageSelected.
        /// </summary>
        public virtual void SelectedCarouselIndex(int index)
        {
            Activity.InvokeActionOnUiThread(() =>
            {
                BottomSheetBehavior.State = Google.Android.Material.BottomSheet.BottomSheetBehavior.StateExpanded;
                ViewPager.CurrentItem = index;
            });
        }

        /// <summary>
        /// The pager height in pixels comes from TeeTimeResultUtil and is taller when media is on.
        /// A new adapter is made for each result set, and ExecuteWillDisplay is called for page 0,
        /// where the new adapter starts.
        /// </summary>
        protected virtual void InitializeMapSlidePager()
        {
            int height = TeeTimeResultUtil.GetSummaryCellRowHeight(ViewModel.IsMediaOn);
            ViewPager.LayoutParameters = new FrameLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, height);
            Adapter = new MapSlidePagerAdapter(FragmentManager, this, this.Items, UseExpandedTeetimeView);
            ViewPager.Adapter = Adapter;
            Items?.ExecuteWillDisplay(0, true);
        }

        /// <summary>
        /// Any existing blocker is removed before an optional new one is added, so repeated show
        /// calls leave at most one. CommitAllowingStateLoss lets this run after the activity state
        /// is saved.
        /// </summary>
        public virtual void ShowFullscreenBlocker(bool show)
        {
            Activity.InvokeActionOnUiThread(() =>
            {
                var blocker = FragmentManager.FindFragmentByTag(ViewBlocker.BLOCKER_FRAG_TAG);

                if (blocker != null)
                {
                    //remove blocker
                    FragmentManager.BeginTransaction()
                        .Remove(blocker)
                        .CommitAllowingStateLoss();
                }

                if (show)
                {
                    //show blocker
                    FragmentManager.BeginTransaction()
                        .Add(new ViewBlocker(), ViewBlocker.BLOCKER_FRAG_TAG)
                        .CommitAllowingStateLoss();
                }
            });

        }
        #endregion
        #region ViewPager.IOnPageChangeListener
        public virtual void OnPageScrollStateChanged(int state)
        {
        }

        public virtual void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels)
        {
        }
        /// <summary>
        /// Notifies the view model with false, shows the page's course name, expands the sheet and
        /// calls ExecuteWillDisplay for that position.
        /// </summary>
        public virtual void OnPageSelected(int position)
        {
            ViewModel.OnLocationSelected(position, false);
            var item = Items[position];
            HeaderCourseName.Text = item.CourseName;
            BottomSheetBehavior.State = Google.Android.Material.BottomSheet.BottomSheetBehavior.StateExpanded;
            Items?.ExecuteWillDisplay(position, true);
        }
        #endregion
        #region Redo Search

        /// <summary>
        /// The search uses the exact radius. If the rounded radius is over
        /// FilterUtil.DistanceMaximum, a snackbar shows the map_radius_message text formatted with
        /// that maximum.
        /// </summary>
        protected virtual void RedoSearch()
        {
            ViewModel.RedoSearchInArea(MapInfo.Center.Latitude, MapInfo.Center.Longitude, MapInfo.RadiusMiles);

            if (MapInfo.RadiusMilesRounded > FilterUtil.DistanceMaximum)
            {
                var format = GetText(Resource.String.map_radius_message);
                format = string.Format(format, FilterUtil.DistanceMaximum);
                Snackbar.Make(CoordinatorLy, format, SnackbarDuration).Show();
            }
        }
        #endregion

        #region Filters
        protected virtual void OnFiltersPress(object sender, EventArgs args)
        {
            ShowAllFilters();
        }

        #endregion

        #region IViewFilterProvider

        /// <summary>
        /// The dialog is hosted in this fragment's ChildFragmentManager.
        /// </summary>
        public virtual void ShowAllFilters() =>
            AllFiltersViewDialog.Show(this.ChildFragmentManager, new AllFiltersViewDialog(), UseExpandedTeetimeView);
        public virtual void OnFilterUpdated(TeeTimesFilterType filterType) => OnFiltersUpdated();
        /// <summary>
        /// Reloads results with true and then calls the OnFilterSearch hook.
        /// </summary>
        public virtual void OnFiltersUpdated()
        {
            ViewModel.LoadResults(true);
            OnFilterSearch();
        }
        #endregion
        #region Lifecycle 

        #region IOnDestroy
        /// <summary>
        /// Disposes the view model and clears the map when the fragment is destroyed.
        /// </summary>
        public override void OnDestroy()
        {
            base.OnDestroy();
            ViewModel?.Dispose();
            Map?.Clear();
        }

        #endregion

        #endregion
        /// <summary>
        /// When the status bar height is known, the refresh label sits 40 dp below it and the
        /// radius label 10 dp below it; for example, a 24 px status bar at 2x density puts the
        /// refresh label at 104 px.
        /// </summary>
        protected virtual void SetupFullscreenMargins()
        {
            UiUtils.SetupFullscreenMargins(toolbar, Activity, this?.Activity?.Window?.DecorView, CoordinatorLy.SystemUiVisibility);
            int statusHeight;
            if (UiUtils.TryGetStatusbarHeight(Context, out statusHeight))
            {
                RefreshLabel.SetMargins(null, UiUtils.DipToPx(Context, 40) + statusHeight, null, null);
                Label.SetMargins(null, UiUtils.DipToPx(Context, 10) + statusHeight, null, null);
            }
        }

        #region IResultViewManager
        /// <summary>
        /// Top announcements are ignored on the map view.
        /// </summary>
        public virtual void OnTopAnnouncementLoaded(ItemAdsResult topAnnouncement)
        {
            Activity.InvokeActionOnUiThread(()=> 
            {
                //Do not use this result on Map search view.
            });
        }
        #endregion

        /// <summary>
        /// No-op hook run after filters reload results.
        /// </summary>
        protected virtual void OnFilterSearch() { }
    }
}
