using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cylera.Mobile.Services.Common.Models;
using Cylera.Mobile.Services.IoC;
using Cylera.Mobile.TeetimesResult.Models;
using Cylera.Mobile.TeetimesResult.Models.Api;
using Cylera.Mobile.TeetimesResult.Providers;

namespace Cylera.Mobile.TeetimesResult.ViewModels.ViewModels.FacilitySearch
{
    /// <summary>
    /// Facilities near the user that carry the deep link's tag, within the distance filter.
    /// Results, errors and busy state go back through the view manager.
    /// </summary>
    public class FacilitySearchResultsViewModel
    {
        protected readonly IFacilitySearchResultsViewManager viewManager;
        protected readonly FacilitySearchDeepLinkQueryInfo queryInfo;

        protected virtual ITeetimesApiProvider Api => ServiceLocator.Get<ITeetimesApiProvider>();
        protected virtual IGeolocatorProvider Geolocator => ServiceLocator.Get<IGeolocatorProvider>();
        protected virtual ITeetimesFiltersProvider Filters => ServiceLocator.Get<ITeetimesFiltersProvider>();

        public FacilitySearchResultsViewModel(IFacilitySearchResultsViewManager viewManager, FacilitySearchDeepLinkQueryInfo queryInfo)
        {
            this.viewManager = viewManager ?? throw new ArgumentNullException(nameof(viewManager));
            this.queryInfo = queryInfo ?? throw new ArgumentNullException(nameof(queryInfo));
        }

        /// <summary>
        /// Sets the title and the distance chip, then runs the first search.
        /// </summary>
        public void Initialize()
        {
            viewManager.SetUi(queryInfo.PageTitle, new List<FilterTypes> { FilterTypes.Distance });
            GetFacilitySearchResults();
        }

        /// <summary>
        /// Fire and forget: LoadResults reports its own errors.
        /// </summary>
        public void GetFacilitySearchResults()
        {
            _ = LoadResults();
        }

        protected virtual async Task LoadResults()
        {
            viewManager.IsBusy(true);
            try
            {
                var location = await Geolocator.GetLocation().ConfigureAwait(false);
                if (location == null || !location.Success)
                {
                    var error = location?.Error ?? new Exception("Location query returns null.");
                    viewManager.InvokeActionOnUiThread(() => viewManager.CurrentLocationError(error));
                    return;
                }

                var predicate = new FacilitySearchPredicate
                {
                    Latitude = location.Result.Lat,
                    Longitude = location.Result.Lon,
                    Proximity = (int)Math.Ceiling(Filters.DistanceInMiles),
                    FacilityTags = queryInfo.FacilityTag
                };
                var facilities = await Api.GetFacilitySearchResults(predicate).ConfigureAwait(false);
                var items = facilities?.Select(ToItem).ToList() ?? new List<ItemSummaryResult>();

                if (items.Count == 0)
                    viewManager.InvokeActionOnUiThread(viewManager.NoFacilityResultsFound);
                else
                    viewManager.InvokeActionOnUiThread(() => viewManager.OnFacilitySearchResultsLoaded(items));
            }
            catch (Exception ex)
            {
                viewManager.InvokeActionOnUiThread(() => viewManager.OnError(ex));
            }
            finally
            {
                viewManager.IsBusy(false);
            }
        }

        protected virtual ItemSummaryResult ToItem(Models.Api.FacilitySearch facility)
        {
            var address = facility.FacilityAddress;
            return new ItemSummaryResult($"{facility.ID}", viewManager.OnItemResultClick)
            {
                CourseName = facility.Name,
                Address = address == null ? null : $"{address.Line1}, {address.City}, {address.StateProvince} {address.PostalCode}",
                ShortAddress = address == null ? null : $"{address.City}, {address.StateProvinceCode} {address.PostalCode}",
                Distance = (float)facility.Distance,
                AverageRatings = facility.RatingSummary?.Value?.AverageRating ?? 0,
                ReviewCount = facility.RatingSummary?.Value?.TotalReviewCount ?? 0,
                ImagePath = facility.FullSizeImagePath,
                Latitude = (float)facility.Latitude,
                Longitude = (float)facility.Longitude,
                CurrencyCode = facility.CurrencyCode,
                Tags = facility.FacilityTags ?? new List<CyleRa.Mobile.Models.DataContracts.FacilityTag>()
            };
        }
    }
}
