/*
 * Drives a facility search screen. Initialize creates Facilities and resets the filter date to
 * today. LoadResults turns the current filters into a tee-time search predicate and starts
 * LoadFacilities in the background. The fetched records are kept only if they have tee times,
 * mapped to display models with distances and open commands, and placed into Facilities on the UI
 * thread. FilterFacilities narrows the shown list by name without a new request, and SetSearchDate
 * changes the date and reloads; results reach the screen only through
 * ViewManager.OnFacilitiesLoaded.
 */
using CyleRa.Business.Common;
using CyleRa.Business.Common.Collections;
using CyleRa.Business.Common.Commands;
using CyleRa.Business.Services.CourseAppsApi;
using CyleRa.Business.Services.CourseAppsAPI.ApiModels;
using CyleRa.CoursePlay.Scoring.Model;
using Cylera.Mobile.Services.Common.Models;
using Cylera.Mobile.TeetimesResult.Models;
using FacilitySummaryResult = Cylera.Mobile.TeetimesResult.Models.FacilitySummaryResult;
using Cylera.Mobile.TeetimesResult.Providers;
using Cylera.Mobile.TeetimesResult.ViewModels.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
#nullable enable

namespace CyleRa.Business.FacilitySearch
{
    public class FacilitySearchViewModel : BaseViewModel<IFacilitySearchViewManager>
    {
        public readonly IConfigurationProvider Config;

        public ExtendedObservableCollection<FacilitySearchInfoViewModel> Facilities { get; protected set; }
        
        public string? FilterText { get; protected set; }
        
        public DateTime ActiveSearchDate => Filters.ActiveSearchDate;

        public const string AnyTime = "ANY TIME";
        public const string AnyPrice = "ANY PRICE";
        public const string Player = "Player";
        public const string Players = "Players";
        public const string AnyHole = "ANY HOLE";
        public const string Holes = "Holes";
        public const string Golfer = "GOLFER";
        public const string Golfers = "GOLFERS";
        public const string ErrorNoLocationServices = "To find nearby facilities please enable location from your device's settings page.";
        public const string ErrorNoResults = "Your search returned no matching facilities. Please modify your filters, change day, or search in a different area.";
        /// <summary>
        /// Take, Skip and SortBy are sent as text in every search predicate that LoadResults
        /// builds.
        /// </summary>
        public const string Take = "800";
        public const string Skip = "0";
        public const string SortBy = "Date";
        public const string NineHoles = "9";
        public const string EighteenHoles = "18";
        protected readonly ITeeTimesService _teeTimesService;
        protected readonly IGeolocatorProvider _geolocatorProvider;
        public readonly ITeetimesFiltersProvider Filters;


        /// <summary>
        /// Set by Initialize and passed through to the tee-time service on each search.
        /// </summary>
        private bool isIOS = false;

        public FacilitySearchViewModel(
            IFacilitySearchViewManager viewManager,
            ITeeTimesService teeTimesService,
            IGeolocatorProvider geolocatorProvider,
            ITeetimesFiltersProvider filtersProvider,
            IConfigurationProvider configurationProvider)
            : base(viewManager)
        {
            _teeTimesService = teeTimesService ?? throw new ArgumentNullException(nameof(teeTimesService));
            _geolocatorProvider = geolocatorProvider ?? throw new ArgumentNullException(nameof(geolocatorProvider));
            Filters = filtersProvider ?? throw new ArgumentNullException(nameof(filtersProvider));
            Config = configurationProvider ?? throw new ArgumentNullException(nameof(configurationProvider));
        }

        public void Initialize(bool isIOS)
        {
            this.isIOS = isIOS;
            // Facilities is created only here, so Initialize must run before LoadFacilities or
            // ApplyTextFilter read it.
            this.Facilities = new ExtendedObservableCollection<FacilitySearchInfoViewModel>();
            this.Filters.SetActiveSearch(DateTime.Today, false);
            
        }

        public void LoadResults()
        {
            // The window runs from ActiveSearchDate to one second before the same time next day.
            // Formatted to the minute, a midnight start gives 00:00 and 23:59.
            var dateMinText = string.Format("{0:yyyy-MM-ddTHH:mm}", ActiveSearchDate);
            var dateMaxText = string.Format("{0:yyyy-MM-ddTHH:mm}", ActiveSearchDate.AddDays(1).AddSeconds(-1));

            // Out-of-range prices fall back to 0, and 0 is sent as null, meaning no bound.
            // MinPrice 20 with MaxPrice 10 drops the upper bound, since MaxPrice may not be below
            // the accepted minimum; a MaxPrice at or above PriceRangeMaximum drops it too.
            var pricemin = (Filters.MinPrice >= 0 && Filters.MinPrice <= FilterUtil.PriceRangeMaximum) ? Filters.MinPrice : 0;
            var pricemax = (Filters.MaxPrice < FilterUtil.PriceRangeMaximum && Filters.MaxPrice >= pricemin) ? Filters.MaxPrice : 0;
            var pricemin_text = (pricemin > 0) ? pricemin.ToString() : null;
            var pricemax_text = (pricemax > 0) ? pricemax.ToString() : null;

            // A zero player count or a zero hour is treated as unset and sent as null.
            var playersText = (Filters.Players > 0) ? Filters.Players.ToString() : null;
            
            var timemin_text = (Filters.MinHour > 0) ? DataUtils.ConvertHourToString(Filters.MinHour) : null;
            var timemax_text = (Filters.MaxHour > 0) ? DataUtils.ConvertHourToString(Filters.MaxHour) : null;

            // Any other Holes value sends null.
            var holesText = Filters.NumberOfHoles switch
            {
                Cylera.Mobile.TeetimesResult.Models.Holes.Eighteen => EighteenHoles,
                Cylera.Mobile.TeetimesResult.Models.Holes.Nine => NineHoles,
                _ => null
            };

            // The load is started but not awaited, so LoadResults returns before results arrive,
            // and errors inside LoadFacilities go to OnError rather than to the caller.
            _ = Task.Run(async () => await LoadFacilities(isIOS,new FacilitySummaryResult.TeeTimesPredicate(
                null, 
                dateMinText,
                dateMaxText, 
                pricemin_text,
                pricemax_text, 
                playersText,
                null,
                timemin_text,
                timemax_text, 
                holesText, null,
                Take, 
                Skip, 
                SortBy)).ConfigureAwait(false));
        }

        private IEnumerable<FacilitySearchInfoViewModel> MapToViewModels(IEnumerable<FacilitySearchCourseApp>? dtos, UserCurrentLocation? location)
        {
            if (dtos == null || !dtos.Any()) return new List<FacilitySearchInfoViewModel>();

            var facilities = new List<FacilitySearchInfoViewModel>();
            foreach (var dto in dtos)
            {
                var facility = new FacilitySearchInfoViewModel();
                // MapFromBusinessObject returns the same instance, so the command is bound to the
                // model it will open.
                facility.MapFromBusinessObject(dto).OpenEvent = GetOpenDetailsCommand(facility);

                // Distance is in miles and stays 0 when the location or either coordinate is
                // missing.
                if (location != null && facility.Latitude.HasValue && facility.Longitude.HasValue)
                {
                    facility.Distance = GeoUtil.Distance(facility.Latitude.Value, facility.Longitude.Value, location.Lat, location.Lon, DistanceUnit.Miles);
                }

                facilities.Add(facility);
            }
            return facilities;
        }

        private ICommand GetOpenDetailsCommand(FacilitySearchInfoViewModel facilitySearchViewModel)
        {
            if (facilitySearchViewModel == null) throw new ArgumentNullException(nameof(facilitySearchViewModel));
            // When run, the command first narrows the selected facilities to this one ID if the
            // provider is the CourseApp type, then tells the view manager; it can always execute.
            return new Command(o =>
            {
                if (Filters is Services.TeetimesResult.TeetimesFiltersProviderCourseApp filter)
                {
                    filter.FacilitiesSelected = new int[] { facilitySearchViewModel.ID };
                }
                this.ViewManager.OnItemResultClick(facilitySearchViewModel);
            }, o => true);
        }

        public async Task<IEnumerable<FacilitySearchInfoViewModel>> GetFacilities(bool isIOS,FacilitySummaryResult.TeeTimesPredicate filter)
        {
            HttpQueryResponse<IEnumerable<FacilitySearchCourseApp>> result = await _teeTimesService.GetFacilitiesSearch(isIOS, filter).ConfigureAwait(false);
            // Only records with HasTeeTimes are kept; a null Result leaves dtos null, which maps
            // to an empty list.
            IEnumerable<FacilitySearchCourseApp>? dtos = (result.Result)?.Where(x => x.HasTeeTimes);

            UserCurrentLocation? location = null;
            // A location failure is swallowed so the search still returns results, only without
            // distances.
            try
            {
                QueryResponse<UserCurrentLocation> locationResult = (await _geolocatorProvider.GetLocation());
                location = locationResult.Result;
            }
            catch (Exception)
            {
                
            }

            return MapToViewModels(dtos, location);
        }
       

        public async Task LoadFacilities(bool isIOS, FacilitySummaryResult.TeeTimesPredicate filter)
        {
           
            // IsBusy(false) follows the try/catch, so the busy state is cleared after a success
            // and after a handled error alike.
            IsBusy(true);
            try
            {
                var resultApps = await GetFacilities(isIOS, filter);
                // The collection is replaced on the UI thread and the current text filter is
                // reapplied; that reapplying step is what pushes the new list to the view.
                InvokeActionOnUiThread(() =>
                {
                    Facilities.Clear();
                    Facilities.AddRange(resultApps);
                    ApplyTextFilter();
                });
            }
            catch (Exception ex)
            {
                OnError(ex);
            }

            IsBusy(false);
        }

        public void SetSearchDate(DateTime dateTime)
        {
            if (ActiveSearchDate == dateTime)
            {
                return;
            }

            Filters.SetActiveSearch(dateTime, false);
            // ActiveSearchDate is read back from Filters after the set, rather than reusing
            // dateTime.
            ViewManager.ActiveSearchDateCorrected(ActiveSearchDate);

            this.LoadResults();
        }

        public void FilterFacilities(string? filterText)
        {
            if (filterText == FilterText)
            {
                return;
            }

            // Filtering works only on the already loaded Facilities and sends no new request.
            FilterText = filterText;
            ApplyTextFilter();
        }

        private void ApplyTextFilter()
        {
            IList<FacilitySearchInfoViewModel> facilities = Facilities;

            // Null or whitespace text shows the whole collection. Otherwise a case-insensitive
            // substring match on Name builds a new list that leaves out null names, so "oak"
            // matches "Green Oaks".
            if (!string.IsNullOrWhiteSpace(FilterText))
            {
                facilities = Facilities.Where(x => x.Name != null && x.Name.ToLowerInvariant().Contains(FilterText!.ToLowerInvariant())).ToList();
            }

            ViewManager.OnFacilitiesLoaded(facilities);
        }
    }
}
