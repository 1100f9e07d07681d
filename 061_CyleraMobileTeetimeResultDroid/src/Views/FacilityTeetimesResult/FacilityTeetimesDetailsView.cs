/*
 * Shows one facility's tee times for a chosen date: a collapsing header with course details, a
 * list of results, day navigation, filters, deals and promoted campaigns. OnCreate reads the
 * facility id, name and distance from saved state or fragment arguments and builds the view model,
 * passing this fragment as its view manager. OnCreateView finds the views and wires their handlers
 * to the view model. OnResume asks for results whenever nothing is listed. The view model reports
 * back through the interface methods, which move their work onto the UI thread and then swap the
 * list adapter. Subclasses supply checkout, navigation back and the expanded-row flag.
 */
using System;
using Android.Runtime;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Android.OS;
using AndroidX.Fragment.App;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;
using Google.Android.Material.AppBar;
using Cylera.Mobile.TeetimesResult.ViewModels.ViewManagers.Details;
using Cylera.Mobile.TeetimesResult.ViewModels.ViewModels;
using Cylera.Mobile.TeetimesResult.ViewModels.ViewModels.Details;
using Cylera.Mobile.TeetimesResult.ViewModels.ViewModels.TeetimeDetails;
using Cylera.Mobile.TeetimesResult.Models;
using System.Collections.Generic;
using Cylera.Mobile.TeetimesResult.Models.Api;
using Cylera.Mobile.TeetimesResult.Exceptions;
using Cylera.Mobile.TeetimeResult.Droid.Helpers;
using Cylera.Mobile.TeetimeResult.Droid.Views.Utils;
using CyleRa.Mobile.AppStyle.Droid;
using Cylera.Mobile.TeetimeResult.Droid.Views.Filters;
using Cylera.Mobile.TeetimeResult.Droid.Views.FacilityTeetimesResult.Adapters;
using FFImageLoading;
using Android.Content;
using AndroidX.Core.Content;
using AndroidX.Palette.Graphics;
using CyleRa.Mobile.Models.DataContracts;
using System.Net;
using Splat;

namespace Cylera.Mobile.TeetimeResult.Droid.Views.FacilityTeetimesResult
{
    public abstract partial class FacilityTeetimesDetailsView : Fragment,
        Palette.IPaletteAsyncListener,
        IFacilityTeetimeDetailsViewManager,
        IMultirateActionsProvider,
        IDealsProvider,
        IDatePickerProvider,
        IViewFilterProvider
    {
        /// <summary>
        /// Bundle keys, each equal to its own constant's name through nameof, so no two collide.
        /// CreateBundle writes and OnCreate reads TagId, TagName and TagDistance.
        /// </summary>
        public const string TagId = nameof(TagId);
        public const string TagImageUrl = nameof(TagImageUrl);
        public const string TagName = nameof(TagName);
        public const string TagAddress = nameof(TagAddress);
        public const string TagDistance = nameof(TagDistance); 
        public const string TagRating = nameof(TagRating);
        public const string TagReviewsCount = nameof(TagReviewsCount);
        public const string TagStatPar = nameof(TagStatPar);
        public const string TagStatHoles = nameof(TagStatHoles);
        public const string TagStatYardage = nameof(TagStatYardage);
        public const string TagStatSlope = nameof(TagStatSlope);
        public const string TagStatRating = nameof(TagStatRating);

        /// <summary>
        /// Set by InitFacilityDetails, so it is null until facility details have been received.
        /// </summary>
        protected FacilityDetail facility;

        protected ImageView courseImage;
        protected ImageView badgeImage;
        protected TextView distanceValue;
        protected TextView reviewsValue;
        protected TextView courseName;
        protected TextView courseAddress;
        protected TextView dateValue;
        protected ViewGroup statsContainer;
        protected TextView tagHoles;
        protected TextView tagPar;
        protected TextView tagYard;
        protected View tagMoreAction;
        protected RatingBar ratings;

        protected AndroidX.AppCompat.Widget.Toolbar toolbar;
        protected AndroidX.SwipeRefreshLayout.Widget.SwipeRefreshLayout swiperefresh;
        protected AndroidX.RecyclerView.Widget.RecyclerView recyclerview;
        protected View dateAction;
        protected View courseAction;
        protected View goBack;
        protected AppBarLayout appbar;
        protected Google.Android.Material.AppBar.CollapsingToolbarLayout collapsingToolbarLayout;
        protected int flags ;

        protected View fabFilters;
        protected Toast toast;

        /// <summary>
        /// Passed to the results adapter and to each bottom sheet and filter dialog this fragment
        /// opens, so they all use one row style.
        /// </summary>
        protected abstract bool UseExpandedTeetimeView { get; }

        /// <summary>A facility that is a TopGolf venue has no course details; a host screen says so.</summary>
        protected virtual bool IsTopGolfFacility => false;


        /// <summary>
        /// Created in OnCreate, before OnCreateView attaches the handlers that call it.
        /// </summary>
        private FacilityTeeTimesDetailsViewModel ViewModel { get; set; }
        /// <summary>
        /// Null until the first results arrive, and set back to null by every error or form page.
        /// OnResume relies on this to decide whether to reload.
        /// </summary>
        protected TeetimesDetailsAdapter Adapter { get; set; }
        public int FacilityId { get; private set; }
        public string FacilityName { get; private set; }
        public double FacilityDistance { get; private set; }
        public virtual int MaxSouldOutItemCount => 3;

        /// <summary>
        /// Two checkout entry points for the two kinds of tee-time item the list can hold. The host
        /// subclass decides where checkout goes.
        /// </summary>
        public abstract void GoToCheckout(ItemTeetimeResult teetimeResult, FacilityDetail facilityResult);
        public abstract void GoToCheckout(RollTeeTime teetimeResult, FacilityDetail facilityResult);
        public abstract void GoBackAndLoadResults();
        /// <summary>
        /// Always true for this screen.
        /// </summary>
        public bool IsTeetimeFilter {get => true; }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // When the fragment is restored, the saved Bundle wins. On first creation
            // savedInstanceState is null, so the values come from Arguments. Callers must
            // therefore set Arguments, for example with CreateBundle. If the saved Bundle exists
            // but lacks a key, the Bundle getters return their default (0, 0.0 or null).
            FacilityId = savedInstanceState?.GetInt(TagId) ?? Arguments.GetInt(TagId);
            FacilityDistance = savedInstanceState?.GetDouble(TagDistance) ?? Arguments.GetDouble(TagDistance);
            FacilityName = savedInstanceState?.GetString(TagName) ?? Arguments.GetString(TagName);

            // Comes after the reads above because CreateViewModel passes FacilityId into the view
            // model.
            ViewModel = CreateViewModel();
        }

        #region Top Annoucement

        protected WebView TopAnnoucementWebview { get; set; }
        protected View TopAnnoucementView { get; set; }

        #endregion

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // attachToRoot is false because the fragment manager attaches the returned view
            // itself.
            View rootview = inflater.Inflate(Resource.Layout.fragment_facility_teetimes_details, container, false);

            courseImage = rootview.FindViewById<ImageView>(Resource.Id.app_bar_image);
            badgeImage = rootview.FindViewById<ImageView>(Resource.Id.badge_image);
            distanceValue = rootview.FindViewById<TextView>(Resource.Id.course_distance);
            reviewsValue = rootview.FindViewById<TextView>(Resource.Id.reviews_number);
            courseName = rootview.FindViewById<TextView>(Resource.Id.course_name);
            courseAddress = rootview.FindViewById<TextView>(Resource.Id.course_address);
            dateValue = rootview.FindViewById<TextView>(Resource.Id.date_value);
            ratings = rootview.FindViewById<RatingBar>(Resource.Id.ratingBar);
            toolbar = rootview.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            swiperefresh = rootview.FindViewById<AndroidX.SwipeRefreshLayout.Widget.SwipeRefreshLayout>(Resource.Id.swiperefresh);
            recyclerview = rootview.FindViewById<AndroidX.RecyclerView.Widget.RecyclerView>(Resource.Id.recyclerview);


            TopAnnoucementView = rootview.FindViewById(Resource.Id.topAnnoucement);
            TopAnnoucementWebview = TopAnnoucementView.FindViewById<WebView>(Resource.Id.topAnnoucementWebview);

            // When the announcement page fails to load, the web view gets a blank grey page and
            // the whole announcement area is hidden. OnTopAnnouncementLoaded makes it visible
            // again for the next announcement.
            var customWebViewClient = new CustomWebViewClient();
            customWebViewClient.Error += (sender, e) => {
                TopAnnoucementWebview.LoadData("<html style='background:#ccc'></html>", "text/html; charset=UTF-8", null);
                TopAnnoucementView.Visibility = ViewStates.Gone;

            };
            TopAnnoucementWebview.SetWebViewClient(customWebViewClient);
            TopAnnoucementWebview.SetWebChromeClient(new WebChromeClient());

            SwipeRefreshUtil.SetSwipeRefreshColors(swiperefresh);
            // Pull-to-refresh reloads through the view model. The spinner is turned off later
            // through IsBusy(false), either from the view model or from ShowErrorPage.
            swiperefresh.Refresh += (_s, _e) => { ViewModel.LoadResults(); };

            // Lays the results out as a vertical list.
            var layoutManager = new LinearLayoutManager(Activity.ApplicationContext);
            recyclerview.SetLayoutManager(layoutManager);
            recyclerview.SetItemAnimator(new DefaultItemAnimator());

            statsContainer = rootview.FindViewById<ViewGroup>(Resource.Id.stats_container);
            tagHoles = rootview.FindViewById<TextView>(Resource.Id.tag_holes_value);
            tagPar = rootview.FindViewById<TextView>(Resource.Id.tag_par_value);
            tagYard = rootview.FindViewById<TextView>(Resource.Id.tag_yard_value);
            tagMoreAction = rootview.FindViewById(Resource.Id.tag_more_action);
            dateAction = rootview.FindViewById(Resource.Id.date_action);
            courseAction = rootview.FindViewById(Resource.Id.course_action);

            var goNext = rootview.FindViewById(Resource.Id.go_next);
            goBack = rootview.FindViewById(Resource.Id.go_back);
            // Day stepping is left to the view model. It reports the resulting date through
            // ActiveSearchDateCorrected.
            goNext.Click += (_s, _e) => { ViewModel.GotoNextDay(); };
            goBack.Click += (_s, _e) => { ViewModel.GotoPrevtDay(); };
            dateAction.Click += (sender, e) =>
            {
                // Passes this fragment as the IDatePickerProvider. The members of that interface
                // (InitDatetime, YearsInAdvance, OnDateSelected) are further down.
                DatePickerFragment.Show(this);
            };
            courseAction.Click += (_s, _e) =>
            {
                // Course details open only when IsTopGolfFacility is false. For such facilities
                // InitFacilityDetails also hides the stats row.
                if (!IsTopGolfFacility)
                    ShowCourseDetails(FacilityId);
            };

            // The host activity must be an AppCompatActivity. Otherwise the cast gives null and
            // the next line throws.
            var toolbarLocalInstance = Activity as AndroidX.AppCompat.App.AppCompatActivity;
            toolbarLocalInstance.SetSupportActionBar(toolbar);
            toolbarLocalInstance.SupportActionBar.Title = string.Empty;
            toolbarLocalInstance.SupportActionBar.SetHomeAsUpIndicator(Resource.Drawable.ic_toolbar_back_arrow_white);
            toolbarLocalInstance.SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            toolbarLocalInstance.SupportActionBar.SetHomeButtonEnabled(true);
            // The toolbar's up arrow behaves the same as the system back button.
            toolbar.NavigationClick += (sender, e) =>
            {
                toolbarLocalInstance.OnBackPressed();
            };
            // Needed so that OnCreateOptionsMenu is called and the favourite icons appear.
            HasOptionsMenu = true;

            appbar = rootview.FindViewById<AppBarLayout>(Resource.Id.appbar);
            collapsingToolbarLayout = rootview.FindViewById<Google.Android.Material.AppBar.CollapsingToolbarLayout>(Resource.Id.collapsingToolbarLayout);

            int initColor = ContextCompat.GetColor(Activity, Resource.Color.grey_300);
            int initColor2 = ContextCompat.GetColor(Activity, Resource.Color.grey_900);
            int endColor = ContextCompat.GetColor(Activity, Resource.Color.primary);

            UiUtils.SetupFullscreenMargins(toolbar, Activity, appbar);

            appbar.OffsetChanged += (sender, e) =>
            {
                // Fraction of the header that has collapsed: 0 when fully expanded, 1 when fully
                // collapsed. The *100 and /100 cancel out. Example: VerticalOffset -150 with
                // TotalScrollRange 300 gives 150*100/300/100 = 0.5.
                var positionOffset = Math.Abs(e.VerticalOffset) * 100f / appbar.TotalScrollRange / 100f;
                // Uses the colour sampled from the header image once the palette is ready. Until
                // then dominantColor is 0, so grey_300 is used.
                var initColorDominant = dominantColor != 0 ? dominantColor : initColor;

                // ArgbEvaluator blends the two colours channel by channel, so at 0.5 the result
                // lies halfway between the start and end colours.
                var color = (int)new Android.Animation.ArgbEvaluator().Evaluate(positionOffset, initColorDominant, endColor);
                var color2 = (int)new Android.Animation.ArgbEvaluator().Evaluate(positionOffset, initColor2, endColor);
                var color2nd = new Color(color2);
                dateValue.SetTextColor(color2nd);
                // Tints the icons beside the date text to match. GetCompoundDrawables returns four
                // slots (left, top, right, bottom), and empty slots are null.
                foreach (var drawable in dateValue.GetCompoundDrawables())
                {
                    if (drawable != null)
                        drawable.SetColorFilter(new PorterDuffColorFilter(color2nd, PorterDuff.Mode.SrcIn));
                }
            };

            fabFilters = rootview.FindViewById(Resource.Id.fab_filters);
            fabFilters.Click += OnFiltersPress;

            // Views of the promoted-campaign overlay, filled later by SetUpPromotedCampaignsView
            // and shown or hidden by ShowPromotedCampaignsView.
            promotedCampaignView = rootview.FindViewById<ConstraintLayout>(Resource.Id.promoted_campaign_view);
            promoteCampaignViewBackground = rootview.FindViewById<View>(Resource.Id.promoted_campaign_view_background);
            promotedCampaignViewCloseImageview = rootview.FindViewById<ImageView>(Resource.Id.promoted_campaign_view_close_imageview);
            promotedCampaignViewRecyclerview = rootview.FindViewById<AndroidX.RecyclerView.Widget.RecyclerView>(Resource.Id.promoted_campaign_view_recyclerview);
            promotedCampaignViewTitleTextview = rootview.FindViewById<TextView>(Resource.Id.promoted_campaign_view_title_textview);
            promoRelativelayout = rootview.FindViewById<RelativeLayout>(Resource.Id.promoted_campaign_promos_relativelayout);


            return rootview;
        }

        protected ConstraintLayout promotedCampaignView;
        protected View promoteCampaignViewBackground;
        protected ImageView promotedCampaignViewCloseImageview;
        protected AndroidX.RecyclerView.Widget.RecyclerView promotedCampaignViewRecyclerview;
        protected TextView promotedCampaignViewTitleTextview;


        protected RelativeLayout promoRelativelayout;

        protected PromotedCampaignAdapter PromotedCampaignAdapter { get; set; }

        /// <summary>
        /// Virtual so subclasses can run something else when the filter button is pressed.
        /// </summary>
        protected virtual void OnFiltersPress(object sender, EventArgs args) => ShowAllFilters();

        public virtual void ShowAllFilters()
        {
            var dialog = new AllFiltersViewDialog();
            AllFiltersViewDialog.Show(ChildFragmentManager, dialog, UseExpandedTeetimeView);
        }

        public override void OnResume()
        {
            base.OnResume();
            // Loads on first display, and again after any error page, because those pages set
            // Adapter to null. A list that already has rows is kept when the user comes back.
            if (Adapter == null || Adapter.ItemCount == 0)
                ViewModel.LoadResults();
        }

        protected IMenu Menu { get; set; }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.teetime_details_toolbar_menu, menu);

            base.OnCreateOptionsMenu(menu, inflater);
            // Kept so ChangeAddOrRemoveFavoriteIcon can switch the two favourite items later.
            Menu = menu;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // The outline item (action_fav) means add and the filled one means remove. What is
            // done with that request is up to OnAddOrRemoveFavorite in a subclass.
            if (item.ItemId == Resource.Id.action_fav)
                OnAddOrRemoveFavorite(true, FacilityId.ToString());
            else if (item.ItemId == Resource.Id.action_fav_fill)
                OnAddOrRemoveFavorite(false, FacilityId.ToString());
            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// For NGC (i.e light version). Invokes when user clicks on favorite bookmark icon
        /// </summary>
        /// <param name="fill">we are adding thats why it is true</param>
        protected virtual void ChangeAddOrRemoveFavoriteIcon(bool fill)
        {
            // Menu stays null until OnCreateOptionsMenu has run, so early calls do nothing.
            if (Menu == null)//do nothing if there is no need to show menu items
            { }
            else
            {
                // Exactly one of the two favourite items is visible: the filled one after adding,
                // the outline one otherwise.
                Menu.FindItem(Resource.Id.action_fav).SetVisible(!fill);
                Menu.FindItem(Resource.Id.action_fav_fill).SetVisible(fill);
            }
        }

        /// <summary>
        /// For NGC (i.e light version) 
        /// </summary>
        protected virtual void OnAddOrRemoveFavorite(bool adding, string facilityId)
        {

        }

        protected virtual void InitFacilityDetails(FacilityDetailsWrapper facilityDetails)
        {
            this.facility = facilityDetails.FacilityDetail;

            courseName.Text = facility.Name;
            // Gives a single line such as "1 Main St, Springfield, IL 62701". Each part is read
            // without a null check, so Address must be present.
            courseAddress.Text = string.Format("{0}, {1}, {2} {3}", facility.Address.Line1, facility.Address.City,
                facility.Address.StateProvince, facility.Address.PostalCode);

            // Rounded to one decimal before testing. For example, 2.46 becomes 2.5 and shows "2.5
            // mi", while 0.04 becomes 0.0 and is treated as no distance.
            double distance = Math.Round(FacilityDistance, 1);
            if (distance > 0)
            {
                distanceValue.Text = string.Format("{0} mi", Math.Round(distance, 1));
            }
            else
            {
                //if distance is 0, remove location icon and text
                distanceValue.SetCompoundDrawables(null, null, null, null);
                distanceValue.Text = string.Empty;
            }

           

            // Any missing link in the rating chain gives 0, which shows an empty rating bar.
            var avg = this.facility?.RatingSummary?.Value?.AverageRating ?? 0;
            this.ratings.Rating = (float)avg;

            var reviewsCount = this.facility?.RatingSummary?.Value?.TotalReviewCount ?? 0;
            // Shows no text at all when there are no reviews, rather than "0".
            reviewsValue.Text = reviewsCount > 0 ? string.Format("{0}", reviewsCount) : string.Empty;

            // The byte? and short? stats widen to decimal?. Null, zero or negative values show
            // "-", because null > 0 is false. For example, Par 72 shows "72" and a missing par
            // shows "-".
            Func<decimal?, string> returnFMT = (arg) => (arg > 0) ? arg.ToString() : "-";
            byte? par = facility?.Statistics?.Value?.Par;
            byte? holes = facility?.Statistics?.Value?.Holes;
            short? yard = facility?.Statistics?.Value?.Yardage;

            tagHoles.Text = returnFMT(holes);
            tagPar.Text = returnFMT(par);
            tagYard.Text = returnFMT(yard);

            // Loads the large header image asynchronously through FFImageLoading.
            // OnFacilityImageReceived can also set this image.
            FFImageLoading.ImageService.Instance.LoadUrl(facility.FullSizeImagePath)
                         .Into(courseImage);

            // Invisible rather than Gone, so the header keeps its height when the stats are
            // hidden.
            statsContainer.Visibility = IsTopGolfFacility ? ViewStates.Invisible : ViewStates.Visible;

            SetBadgeImage(facilityDetails);
        }

        public virtual void SetBadgeImage(FacilityDetailsWrapper item)
        {
            // If the badge image fails to load, the error callback hides the badge so no empty
            // frame is left.
            badgeImage.Visibility = item.IsBadgeHidden ? ViewStates.Gone : ViewStates.Visible;
            if (!item.IsBadgeHidden)
            {
                FFImageLoading.ImageService.Instance.LoadUrl(item.BadgeImageUrl)
                            .Error(ex => { badgeImage.Visibility = ViewStates.Gone; })
                            .Into(badgeImage);
            }
        }

        #region IFacilityTeetimeDetailsViewManager

        public virtual void ActiveSearchDateCorrected(DateTime datetime)
        {
            // View-manager callbacks are routed through Activity.InvokeActionOnUiThread before
            // they touch any views.
            Activity.InvokeActionOnUiThread(() =>
           {
               dateValue.Text = ViewModel.ActiveSearchDateFormatted;
               // The previous-day arrow is hidden when the search date is today, by local time, so
               // days before today can't be reached with it.
               goBack.Visibility = ViewModel.ActiveSearchDate.Date == DateTime.Now.Date ? ViewStates.Gone : ViewStates.Visible;
           });
        }

        protected virtual void ShowCourseDetails(int facilityId)
        {

        }

        public virtual void IsBusy(bool busy)
        {
            Activity.InvokeActionOnUiThread(() =>
            {
                swiperefresh.Refreshing = busy;
            });
        }

        public virtual void OnFacilityImageReceived(Splat.IBitmap bitmap)
        {
            Activity.InvokeActionOnUiThread(() =>
            {
                // Splat's ToNative gives an Android Drawable. The cast below expects it to be a
                // BitmapDrawable.
                var bmpDraw = bitmap.ToNative();
                if (bmpDraw != null)
                {
                    Bitmap sample = (bmpDraw as BitmapDrawable).Bitmap;
                    // Only the top 10 pixel rows are sampled, so the colour follows the strip of
                    // image behind the toolbar. Bitmap.CreateBitmap needs the image to be at least
                    // 10 pixels tall.
                    sampleBitmap = Bitmap.CreateBitmap(sample, 0, 0, sample.Width, 10);
                    // Palette works in the background and calls OnGenerated on this fragment when
                    // done. That is where dominantColor is set and the sample is recycled.
                    Palette.From(sampleBitmap).Generate(this);
                }

                courseImage.SetImageDrawable(bmpDraw);
            });
        }

        public virtual void OnInitializationError(ModuleDependencyException ex)
        {
            Activity.InvokeActionOnUiThread(() =>
            {
                OnError(ex);
            });
        }

        public virtual void OnInitialized()
        {

        }

        public virtual void ShowMultipleRateItem(ItemTeetimeResult item)
        {
            // Stored before the sheet opens, so the item is available through SelectedItemResult
            // while the sheet is showing.
            SelectedItemResult = item;
            var dialogFrag = new MultirateBottomSheetDialogFragment(UseExpandedTeetimeView);
            dialogFrag.SetTargetFragment(this, 0);
            dialogFrag.Show(FragmentManager, MultirateBottomSheetDialogFragment.TagName);
        }

        public virtual void OnTeetimesLoaded(IList<ItemTeetimeResult> items)
        {
            Activity.InvokeActionOnUiThread(() =>
            {
                fabFilters.Visibility = ViewStates.Visible;
                // A new adapter is built for every load. With SwapAdapter(…, true) the old views
                // are dropped rather than recycled into the new adapter.
                Adapter = new TeetimesDetailsAdapter(items, this, UseExpandedTeetimeView);
                recyclerview.SwapAdapter(Adapter, true);
            });
        }

        public virtual void OnTopAnnouncementLoaded(ItemAdsResult topAnnouncement)
        {
            Activity.InvokeActionOnUiThread(() =>
            {
                TopAnnoucementWebview.LoadUrl(topAnnouncement.UrlPath);
                TopAnnoucementView.Visibility = ViewStates.Visible;
            });
        }


        public ItemTeetimeResult SelectedItemResult { get; set; }

        #endregion

        protected virtual FacilityTeeTimesDetailsViewModel CreateViewModel()
        {
            return new FacilityTeeTimesDetailsViewModel(FacilityId, this);
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            // Writes the three keys into the framework's own outState rather than a new Bundle.
            outState = CreateBundle(FacilityId, FacilityName, FacilityDistance, outState);
            base.OnSaveInstanceState(outState);
        }

        public static Bundle CreateBundle(int facilityId, string name, double distance, Bundle outState = null)
        {
            // Without a Bundle from the caller, a new one is made. This lets callers build
            // fragment arguments with only the three values.
            outState = outState ?? new Bundle();
            outState.PutInt(TagId, facilityId);
            outState.PutString(TagName, name);
            outState.PutDouble(TagDistance, distance);
            return outState;
        }

        //Hot Deals
        public virtual void OnSoldTeetimeInfoReceived(List<ItemTeetimeResult> hotdealList)
        {
            Activity.InvokeActionOnUiThread(() =>
            {
                // Hot deals are dropped when no result list exists, for example while an error
                // page is shown.
                Adapter?.SetHotdeals(hotdealList);
                Adapter?.NotifyDataSetChanged();
            });
        }

        public virtual void ExploreNextDays()
        {
            ViewModel.ExploreNextDays();
        }

        #region Palette


        /// <summary>
        /// Used to save color when Palette.Builder generated
        /// </summary>
        private int dominantColor;
        /// <summary>
        /// Holds the 10-row strip cut from the header image until Palette has finished with it.
        /// </summary>
        private Bitmap sampleBitmap;

        public virtual void OnGenerated(Palette palette)
        {
            // With no dominant swatch, dominantColor keeps its old value, and the header fade
            // keeps using grey_300 while that value is 0.
            if (palette?.DominantSwatch == null)
                return;
            dominantColor = palette.DominantSwatch.Rgb;
            // The strip is needed only for colour sampling, so its pixel memory is released here.
            sampleBitmap?.Recycle();
        }


        #endregion

        #region IDealsProvider
        /// <summary>
        /// Represented by  available deals
        /// </summary>
        public List<ItemTeetimeResult> AvalilableDeals { get; set; }

        public virtual void OnNextDealsInfoReceived(List<ItemTeetimeResult> items, Action nextDeals)
        {
            Activity.InvokeActionOnUiThread(() =>
            {
                // Stored before the sheet opens, so it can read the deals through AvalilableDeals
                // as the IDealsProvider.
                AvalilableDeals = items;
                var dFrag = new NextDaysDealsBottomSheetDialogFragment(UseExpandedTeetimeView);
                dFrag.SetTargetFragment(this, 0);
                dFrag.Show(FragmentManager, NextDaysDealsBottomSheetDialogFragment.TagName);
            });
        }

        /// <summary>
        /// Shows the not-found title and message as an alert that can be dismissed.
        /// </summary>
        public virtual void OnNextDealsInfoNotFound(string title, string message, string btnTxt) => ShowError(title, message, cancellable: true);
        public virtual void OnItemSoldResultClick(ItemResult item)
        { }

        public virtual void ReportError(Exception ex)
        {

        }

        public virtual void OnErrorNextDeals(Exception ex) => OnError(ex);
        public virtual void OnConnectivityErrorNextDeals(Exception ex) => OnConnectivityError(ex);
        /// <summary>
        /// The three next-deals error paths go to the same handlers as the main results.
        /// </summary>
        public virtual void OnApiResultErrorNextDeals(Exception ex,HttpStatusCode code) => OnApiResultError(ex,code);


        /// <summary>
        /// Both show the same generic alert. The exception text is not shown to the user.
        /// </summary>
        public virtual void OnAlternateTeetimeError(Exception ex)
            => ShowError(Resource.String.error_message_title_ttr, Resource.String.error_message_ttr);

        public virtual void OnError(Exception ex)
            => ShowError(Resource.String.error_message_title_ttr, Resource.String.error_message_ttr);
        #endregion

        #region ViewManagers overriden methods

        public virtual void OnNoResultsLoaded(IList<TeetimeSearchOptions> searchOptions)
        {
            Activity.InvokeActionOnUiThread(() =>
            {
                // With no results, the list shows the alternative search options instead of tee
                // times.
                ShowErrorPage(searchOptions);
            });
        }

        public virtual void OnCurrentLocationError(Exception ex)
        {
            Activity.InvokeActionOnUiThread(() =>
            {
                ShowErrorPage(Resource.Layout.layout_error_location);
            });
        }

        public virtual void OnApiResultError(Exception ex, HttpStatusCode statusCode)
        {
            Activity.InvokeActionOnUiThread(() =>
            {
                ShowErrorPage(Resource.Layout.layout_error_no_api_error);
            });
        }

        public virtual void OnConnectivityError(Exception ex)
        {
            Activity.InvokeActionOnUiThread(() =>
            {
                ShowErrorPage(Resource.Layout.layout_error_no_signal);
            });
        }

        /// <summary>
        /// Each error page clears Adapter, so OnResume reloads next time, and places a
        /// single-purpose adapter in the list. It also stops the refresh spinner, which IsBusy
        /// moves onto the UI thread itself.
        /// </summary>
        protected virtual void ShowErrorPage(IList<TeetimeSearchOptions> searchOptions)
        {
            Adapter = null;
            recyclerview.SetAdapter(new TeetimeNotFoundAdapter(searchOptions));
            IsBusy(false);
        }

        protected virtual void ShowErrorPage(int layout)
        {
            Adapter = null;
            recyclerview.SetAdapter(new CustomErrorAdapter(layout));
            IsBusy(false);
        }

        protected virtual void ShowError(int title, int message, bool cancellable = false, Action action = null)
            => ShowError(GetString(title), GetString(message), cancellable, action);
        /// <summary>
        /// The alert can't be dismissed by default, so the user has to tap OK. The optional action
        /// runs only on that tap.
        /// </summary>
        protected virtual void ShowError(string title, string message, bool cancellable = false, Action action = null)
        {
            Activity.InvokeActionOnUiThread(() =>
            {
                var alert = new AndroidX.AppCompat.App.AlertDialog.Builder(Activity);
                alert.SetTitle(title);
                alert.SetMessage(message);
                alert.SetCancelable(cancellable);
                alert.SetPositiveButton(Resource.String.error_message_ok_ttr, (sender, e) => { action?.Invoke(); });
                alert.Show();
            });
        }

        /// <summary>
        /// This is used to trigger date picker. Value can be changed in the app flavor dependent
        /// </summary>
        public DateTime InitDatetime => ViewModel.ActiveSearchDate;
        /// <summary>
        /// Fixed at one year for this screen.
        /// </summary>
        public int YearsInAdvance => 1;

        public virtual void OnDateSelected(DateTime date)
            => ViewModel.SetSearchDate(date);

        public virtual void OnFacilityDetailReceived(FacilityDetailsWrapper facilityDetails)
        {
            Activity.InvokeActionOnUiThread(() => InitFacilityDetails(facilityDetails));
        }

        public virtual void ShowFilters()
        {
            Activity.InvokeActionOnUiThread(() =>
            {
                ShowAllFilters();
            });
        }
        public virtual void OnFilterUpdated(TeeTimesFilterType filterType)
        {
            OnFiltersUpdated();
        }

        public virtual void OnFiltersUpdated()
        {
            // Reloads with the current filters first, then gives subclasses the OnFilterSearch
            // hook.
            ViewModel.LoadResults();
            OnFilterSearch();
        }

        public IList<TeeTimesFilterType> ActiveFilters
        => ViewModel.ActiveFilters;

        protected virtual void OnFilterSearch()
        { }
        #endregion

        public virtual void OnNoResultsFormLoaded(WebFormOption option)
        {
            Activity.InvokeActionOnUiThread(() =>
            {
                // A form page has no tee times to filter, so the filter button is hidden. Adapter
                // is cleared so OnResume will reload.
                fabFilters.Visibility = ViewStates.Gone;
                Adapter = null;
                recyclerview.SetAdapter(new TeeTimesPrivateFacilityFormAdapter()
                {
                    Option = option
                });
            });

        }

        #region Opt-In Promotions Get functions

        public virtual void ShowAvaliablePromotedCampaignButton(FacilityPromotedCampaignsButton facilityPromotedCampaignsItems)
        {
            Activity.InvokeActionOnUiThread(() =>
            {
                // Campaign buttons are passed to the results list. They are ignored when no list
                // exists.
                Adapter?.SetfacilityPromotedCampaignsItems(facilityPromotedCampaignsItems);
                Adapter?.NotifyDataSetChanged();
            });
        }

        public virtual void ShowPromotedCampaignsView(bool showPromotedCampaignView)
        {
            Activity.InvokeActionOnUiThread(() =>
            {
                // The views behind the overlay are set non-clickable whether the overlay is being
                // shown or hidden.
                swiperefresh.Clickable = false;
                appbar.Clickable = false;
                toolbar.Clickable = false;

                promotedCampaignView.Visibility = showPromotedCampaignView ? ViewStates.Visible : ViewStates.Gone;
            });
        }

        public virtual void SetUpPromotedCampaignsView(string promoAvaliableTitle ,List<FacilityPromotedCampaign> promotedCampaignsItems)
        {
            Activity.InvokeActionOnUiThread(() =>
            {
                promotedCampaignViewTitleTextview.Text = promoAvaliableTitle;

                // The close icon and a tap on the dimmed background both ask the view model to
                // hide the overlay.
                promotedCampaignViewCloseImageview.Click += (s, a) =>
                {
                    ViewModel.ShowPromotedCampaignsView(false);
                };

                promoteCampaignViewBackground.Click += (s, a) =>
                {
                    ViewModel.ShowPromotedCampaignsView(false);
                };


                // Rough height in dp per campaign row. With more than two rows the box shows two
                // and a half rows, so 2*210 + 210/2 = 525. With one or two rows it fits them
                // exactly (210 or 420), and zero rows gives 0.
                int recyclerViewItemHeight = 210; // since it is dynamic , we can not have fix height here. Keeping 210 is like a guess as we do not have logo , checkbox height and title text height
                int promoRelativeLayoutTopBottomMargin = 45;
                
                if (promotedCampaignsItems.Count > 2)
                {
                    recyclerViewItemHeight = 2 * recyclerViewItemHeight + recyclerViewItemHeight / 2;
                }
                else
                { 
                    recyclerViewItemHeight = promotedCampaignsItems.Count * recyclerViewItemHeight;
                }

                // Adds the 45 dp margin and converts to pixels. For example, three campaigns give
                // 525 + 45 = 570 dp.
                promoRelativelayout.LayoutParameters.Height = UiUtils.DipToPx(Activity, recyclerViewItemHeight + promoRelativeLayoutTopBottomMargin);//this required for where , no of recyleruitem=1/2 - during scroll options view height should be dynamic

                var layoutManager = new LinearLayoutManager(Activity.ApplicationContext); 
                promotedCampaignViewRecyclerview.SetLayoutManager(layoutManager);
                promotedCampaignViewRecyclerview.SetItemAnimator(new DefaultItemAnimator());
                promotedCampaignViewRecyclerview.SetAdapter(new PromotedCampaignAdapter(promotedCampaignsItems, Context));
                PromotedCampaignAdapter?.NotifyDataSetChanged();

            });
        }

        public virtual void ShowToastMessage(string message)
        {
            Activity.InvokeActionOnUiThread(() =>
            {
                // Cancels any toast still on screen, so a quick series of messages replaces one
                // another instead of queueing.
                toast?.Cancel();
                toast = Toast.MakeText(Context, message, ToastLength.Short);
                toast.Show();
            });
        }

        public virtual void CopyToClipboard(string copy)
        {
            Activity.InvokeActionOnUiThread(() =>
            {
                // Puts the text on the system clipboard as plain text, with "Copy" as the clip
                // label.
                var clipboard = Activity?.GetSystemService(Context.ClipboardService) as ClipboardManager;
                var clip = ClipData.NewPlainText("Copy", copy);
                clipboard.PrimaryClip = clip;
            });
        }

        #endregion

    }
}
