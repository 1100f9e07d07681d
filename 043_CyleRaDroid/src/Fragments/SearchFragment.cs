/*
 * Search results screen that adds app-specific navigation, analytics and location handling on top
 * of the shared results view. Tapping the place control starts a federated search activity for a
 * result; a successful return either opens a facility's tee times or forces a reload. A deep-link
 * subscription, held from OnCreateView to OnDestroyView, also forces a reload when the current
 * location changes. Taps log analytics and open details, and filter actions report which filter
 * path was used. Screen views are reported on start or when the fragment becomes visible,
 * depending on its feature zone.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using CyleRa.Droid.CheckoutFlow;
using CyleRa.Business;
using CyleRa.Business.Authentication;
using CyleRa.Droid.Fragments;
using CyleRa.Droid.Setup;
using CyleRa.Droid.Views.FederatedSearch;
using Cylera.Mobile.TeetimeResult.Droid.Views;
using Cylera.Mobile.TeetimeResult.Droid.Views.Filters;
using Cylera.Mobile.TeetimesResult.Models;
using System.Threading.Tasks;
using CyleRa.Business.Features;
using Cylera.Mobile.Services.Common.Droid.Util;
using Plugin.Geolocator;
using Plugin.Geolocator.Abstractions;
using System.Collections.Generic;
using CyleRa.Business.Util;
using CyleRa.Business.QuickLinks;
using CyleRa.Business.Services.AppConfig;
using BaseFragment = CyleRa.Droid.Base.BaseFragment;
using ActivityUtil = Cylera.Mobile.Services.Common.Droid.Util.ActivityUtil;
using CyleRa.Business.Services.DeepLinks;
using CyleRa.Droid.Base;
using CyleRa.Droid.Views;
using CyleRa.Droid.Util;
using System.Diagnostics;

namespace CyleRa.Droid.Fragments
{
    public class SearchFragment
        : SearchResultView, IFeatureFragment
    {
        /// <summary>
        /// Request code shared by OnPlacePress and OnActivityResult; results with any other code go
        /// to the base class.
        /// </summary>
        private const int FEDERATED_SEARCH_RESQUEST_CODE = 62;
        private IDeepLinkService deepLinkController;
        /// <summary>
        /// Cache for BottomMargin; null until the dimension is first read.
        /// </summary>
        protected float? bottomMargin;

        public GnFeatureZone Zone { get; set; }

        public static SearchFragment NewInstance() => new SearchFragment()
        {
            IsSamsung = false
        };

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            deepLinkController = CyleRa.Business.Locator.Get<Business.Services.DeepLinks.IDeepLinkService>();
            // Subscribed on each view creation and removed in OnDestroyView, so each view lifetime
            // keeps one handler on the service.
            deepLinkController.OpenDeepLink += OnOpenDeepLink;

            return base.OnCreateView(inflater, container, savedInstanceState);
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            deepLinkController.OpenDeepLink -= OnOpenDeepLink;
        }

        public override void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            if (requestCode == FEDERATED_SEARCH_RESQUEST_CODE)
            {
                // A federated search that returns any result other than Ok does nothing here.
                if (resultCode == (int) Result.Ok)
                {
                    var vm = ViewModel as Cylera.Mobile.TeetimesResult.ViewModels.ResultsViewModel;
                    // A facility picked in federated search skips the list and opens that
                    // facility's tee times by course id and name; any other location type reloads
                    // results with force set.
                    if (vm.Filters.Location is FacilityLocation)
                    {
                        var location = vm.Filters.Location as FacilityLocation;
                        FacilityTeetimesDetailsActivity.Show(Activity, location.CourseId, location.Name);
                    }
                    else
                    {
                        vm.LoadResults(force: true);
                    }
                }
            }

            else
            {
                base.OnActivityResult(requestCode, resultCode, data);
            }
        }

		protected override SearchResultAdapter GetViewAdapter(int layoutResId)
            => new ErrorSearchResultAdapter(this, layoutResId);

		public override void OnItemClick(ItemResult item)
		{
			ActivityUtil.RunActionOnUiThread(Activity, () =>
			{
				if (item is ItemSummaryResult)
				{
					var summaryResult = item as ItemSummaryResult;
					// The first adapter item, not the tapped one, is passed as the featured promo
					// id for the click event.
					var featuredPromoRateVehicle = (Adapter?.Items)?.FirstOrDefault();
					AppAnalytics.LogPmpClicksCustomEvent(summaryResult.Id, summaryResult.CourseName, summaryResult.IsFeatured, featuredPromoRateVehicle?.Id);
					AppAnalytics.LogSearchResultItemEvent(item as ItemSummaryResult);
                    FacilityTeetimesDetailsActivity.Show(Activity, summaryResult);
				}
			});
		}

        public override void OnItemDisplayed(ItemResult item) { }

		/// <summary>
		/// Read from resources on first access and stored, so later reads reuse the cached value.
		/// </summary>
		protected override float BottomMargin => bottomMargin ?? (float)(bottomMargin =
                                                                                        Activity.Resources.GetDimension(Resource.Dimension.bottom_nav_pannel_height));

        protected override bool UseExpandedTeetimeView => CyleRa.Model.CyleraUiConstant.UseTeetimeExpandedView;

	    protected override void OnDatePress(object sender, EventArgs args)
		{
			base.OnDatePress(sender, args);
			AppAnalytics.ReportDateSelectionFromSearchScreen();
		}

        protected override void OnPlacePress(object sender, EventArgs args)
        {
            var intent = new Intent(Context, typeof(FederatedSearchActivity));
            // The result comes back through OnActivityResult under the same request code.
            StartActivityForResult(intent, FEDERATED_SEARCH_RESQUEST_CODE);
        }

        protected override void OnMapPress(object sender, EventArgs args)
        {
            base.OnMapPress(sender, args);
            ActivityUtil.RunActionOnUiThread(Activity, () =>
            {
                var intent = new Intent(Activity, typeof(MapActivity));
                StartActivity(intent);
            });
        }

        // Once the change location has been changed, the fragment might be invisible and user might never return. So deeplink is used to refresh results in that case
        private void OnOpenDeepLink(object sender, DeepLink e)
        {
            ActivityUtil.RunActionOnUiThread(Activity, () =>
            {
                // Other deep link kinds are ignored.
                if (e.Kind == DeepLink.Type.ChangeCurrentLocation)
                {
                    (ViewModel as Cylera.Mobile.TeetimesResult.ViewModels.ResultsViewModel).LoadResults(force: true);
                }
            });
        }

        // Since search can start without a location, we no not need to wait for location to refresh results.
        // Therefore if fails to get location, refresh results with no location
        public override void OnCurrentLocationError(Exception ex)
        {
            // Only the first error is delayed. It sets the flag, then makes one more position
            // request on a background task with a 100 ms timeout, ignoring any failure. After that
            // it runs the base handling on the UI thread. Later errors go straight to the base.
            if (_isLocationErrorEncountered)
            {
                base.OnCurrentLocationError(ex);
            } else
            {
                _isLocationErrorEncountered = true;
                Task.Run(async () => {
                    try
                    {
                        await CrossGeolocator.Current.GetPositionAsync(TimeSpan.FromMilliseconds(100));
                    } catch { }
                    ActivityUtil.RunActionOnUiThread(Activity, () => base.OnCurrentLocationError(ex));
                });
            }
        }

        /// <summary>
        /// Never reset in this class, so after the first location error every later one skips the
        /// extra position request.
        /// </summary>
        bool _isLocationErrorEncountered = false;

		public override void ShowAllFilters()
		{
			// The dialog's constructor writes the ads flag given here into the app-wide filters
			// sponsor config.
			var allFilters = new AllFiltersViewDialogOverride(QuickLinkLocations.GeoMap, AppConfigService.Configs.QuicklinksConfig.GeoMapFiltersAdsEnabled);
			AllFiltersViewDialog.Show(ChildFragmentManager, allFilters, UseExpandedTeetimeView);
			AppAnalytics.ReportAllFiltersScreen();
		}

		protected override void OnSingleFilterTap(TeeTimesFilterType filterType)
		{
			base.OnSingleFilterTap(filterType);
			AppAnalytics.ReportIndividualFilterScreen(Enum.GetName(typeof(TeeTimesFilterType), filterType));
		}
		/// <summary>
		/// Set by a single-filter apply and consumed by the next OnFilterSearch, which labels the
		/// event and resets the flag. For example, apply then search logs Geo Search Quick, and a
		/// second search logs Geo Search Main.
		/// </summary>
		protected bool singleFilterApplied;
		protected override void OnSingleFilterApply(TeeTimesFilterType filterType)
		{
			singleFilterApplied = true;
		}

		protected override void OnFiltersPress(object sender, EventArgs args)
		{
			base.OnFiltersPress(sender, args);
		}

		protected override void OnFilterSearch()
		{
			AppAnalytics.LogFilteredSearchEvent(singleFilterApplied ? "Geo Search Quick" :"Geo Search Main");
			singleFilterApplied = false;
		}

		public override void OnStart()
		{
			base.OnStart();
			// In the Main zone the screen view is not reported here; it is reported when
			// UserVisibleHint is set to true instead.
			if (Zone != GnFeatureZone.Main)
			{
				OnViewVisible();
			}
		}

		public override void OnTeetimeSelected(ItemTeetimeResult item)
		{
			// An id that is not a whole number, such as abc, ends the call with nothing logged or
			// opened.
			if (!long.TryParse(item.Id, out long teeTimeId))
				return;

			// As with item clicks, the first adapter item supplies course name, featured flag and
			// id for the event; it is null if that item is not a summary result.
			var summaryResult = this.Adapter?.Items?.FirstOrDefault() as ItemSummaryResult;
					AppAnalytics.LogPmpClicksCustomEvent(item?.FacilityId.ToString(), summaryResult?.CourseName, summaryResult?.IsFeatured == true, summaryResult?.Id);
                    TeeTimeSelectUtil.OpenTeeTimeDetails(
                        Activity,
                        (int)item.FacilityId,
                        (int)teeTimeId, TeeTimeCheckoutFlowUtil.GetPlayerCount(item.PlayerRule));
                }

		public override void OnTeetimeSelected(Cylera.Mobile.TeetimesResult.Models.Api.RollTeeTime item)
		{
			var summaryResult = this.Adapter?.Items?.FirstOrDefault() as ItemSummaryResult;
			AppAnalytics.LogPmpClicksCustomEvent(item?.FacilityId.ToString(), summaryResult?.CourseName, summaryResult?.IsFeatured == true, summaryResult?.Id);
			TeeTimeSelectUtil.OpenTeeTimeDetails(
				Activity,
				item.FacilityId,
				(int)item.TeeTimeRateId, TeeTimeCheckoutFlowUtil.GetPlayerCount(item.PlayerRule));
		}
		/// <summary>
		/// Every set to true reports the screen view, so setting it true twice reports twice.
		/// </summary>
		public override bool UserVisibleHint { get => base.UserVisibleHint; set {
				base.UserVisibleHint = value;

				if (base.UserVisibleHint == true)
				{
					OnViewVisible();
				}
			} }

		protected virtual void OnViewVisible()
		{
			AppAnalytics.ReportSearchResultsScreen();
		}

		public override void OnResultsLoaded(List<ItemResult> items, bool IsTimeToRefresh = false)
		{
			base.OnResultsLoaded(items, IsTimeToRefresh);
			// Impressions are logged after the base has handled the list.
			AppAnalytics.LogPmpImpressionsCustomEvent(items);
		}
			
	}
}
