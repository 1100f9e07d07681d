/*
 * Keeps a list of previous federated searches in the user-account blob cache and, whenever the
 * tee-time filters change, writes the current filters as a deep-link query onto the matching saved
 * search. Initialize subscribes to the provider's FilterChanged event. Each event starts a
 * background save, which loads the list lazily, finds the entry for the current location or
 * course, rebuilds its FiltersQuery and writes the whole list back. PreviousSearches is the
 * in-memory copy that all methods share; null means it is reloaded from the cache on next access.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;

using Akavache;
using CyleRa.Business.Services.SavedFilterSearches;
using CyleRa.Mobile.Services.FederatedSearch;
using Cylera.Mobile.TeetimesResult.Models;
using Cylera.Mobile.TeetimesResult.Providers;
using Cylera.Mobile.TeetimesResult.ViewModels.Utils;
using CyleRa.Mobile.Util.DeepLinks;

namespace CyleRa.Business.FederatedSearch
{
    public class CurrentFilterTagService : ICurrentFilterTagService
    {
        /// <summary>
        /// This single key holds the whole list; every read, write and invalidation in this class
        /// uses it.
        /// </summary>
        public const string CACHE_KEY_PREVIOUS_SEARCHES = "FederatedSearchViewModel.PreviousSearches";

        protected readonly ITeetimesFiltersProvider filtersProvider;
        protected bool isInitialized;

        protected IBlobCache Cache
        {
            get
            {
                // Resolved on each access, so every operation goes to the Akavache user-account
                // cache.
                return BlobCache.UserAccount;
            }
        }

        public CurrentFilterTagService(ITeetimesFiltersProvider filtersProvider)
        {
            this.filtersProvider = filtersProvider;
            isInitialized = false;
        }

        /// <summary>
        /// Null until first loaded and again after clearing. GetCachedSearchesAsync fills it and
        /// returns this same instance, so changes made through the returned list also change it.
        /// </summary>
        protected List<FederatedSearchResult> PreviousSearches
        {
            get;
            set;
        }

        /// <summary>
        /// Runs the save on the thread pool and returns at once; callers cannot observe completion
        /// or exceptions.
        /// </summary>
        public virtual void TrySaveCurrentFilters() => Task.Run(TrySaveCurrentFiltersAsync);

        protected virtual async Task TrySaveCurrentFiltersAsync()
        {
            UserPreferedLocation locationOrCourse = filtersProvider.Location;
            string searchTermText;

            // Course locations are matched by their CourseId as text; any other location uses its
            // Id, which TryGetPreviousSearch compares against both Id and Title.
            if (locationOrCourse is FacilityLocation)
                searchTermText = ((FacilityLocation)locationOrCourse).CourseId.ToString();
            else
            {
                searchTermText = locationOrCourse.Id;
            }

            PreviousSearches = await GetCachedSearchesAsync();

            FederatedSearchResult searchResult;

            // Only existing entries are updated; if no saved search matches, the current filters
            // are not stored anywhere.
            if (TryGetPreviousSearch(searchTermText, out searchResult))
            {
                searchResult.FiltersQuery = BuildFiltersQuery(searchResult.Type);
                TryUpdatePreviousSearch(searchResult);
            }

        }

        protected virtual bool TryGetPreviousSearch(string searchTerm, out FederatedSearchResult searchResult)
        {
            searchResult = null;

            foreach (FederatedSearchResult result in PreviousSearches)
            {
                // The first entry whose Id or Title equals the term wins; later duplicates are
                // never reached.
                if (string.Equals(searchTerm, result.Id) || string.Equals(searchTerm, result.Title))
                {
                    searchResult = result;
                    break;
                }
            }

            return searchResult != null;
        }

        protected virtual string BuildFiltersQuery(FederatedSearchResultType resultType)
        {
            // The hot-deals flag is always written; the other filters are added only when they
            // differ from their defaults.
            FilterQueryStringBuilder builder = new FilterQueryStringBuilder()
                .SetHotDealsOnly(filtersProvider.HotDealsOnly);

            // Sort order and distance are added only for location searches, not for other result
            // types.
            if (resultType == FederatedSearchResultType.Location)
            {
                builder.SetSortBy(filtersProvider.Sorting);
                builder.SetDistance((int)filtersProvider.DistanceInMiles);
            }

            // The bounds are strict, so hours at or outside them count as unset and are omitted.
            // For example, a MinHour equal to TimeRangeMinimumHour adds nothing.
            if (filtersProvider.MinHour > FilterUtil.TimeRangeMinimumHour && filtersProvider.MinHour < FilterUtil.TimeRangeMaximumHour)
            {
                builder.SetMinHour(filtersProvider.MinHour);
            }

            if (filtersProvider.MaxHour > FilterUtil.TimeRangeMinimumHour && filtersProvider.MaxHour < FilterUtil.TimeRangeMaximumHour)
            {
                builder.SetMaxHour(filtersProvider.MaxHour);
            }

            // Prices follow the same strict in-range rule as hours.
            if (filtersProvider.MinPrice > FilterUtil.PriceRangeMinimum && filtersProvider.MinPrice < FilterUtil.PriceRangeMaximum)
            {
                builder.SetMinPrice(filtersProvider.MinPrice);
            }

            if (filtersProvider.MaxPrice > FilterUtil.PriceRangeMinimum && filtersProvider.MaxPrice < FilterUtil.PriceRangeMaximum)
            {
                builder.SetMaxPrice(filtersProvider.MaxPrice);
            }

            // Zero players or holes means no selection and is left out of the query.
            if (filtersProvider.Players != 0)
            {
                builder.SetPlayers(filtersProvider.Players);
            }

            if (filtersProvider.NumberOfHoles != 0)
            {
                builder.SetHoles(filtersProvider.NumberOfHoles);
            }

            if (filtersProvider.PrivateCoursesOnly)
            {
                builder.SetPrivateCoursesOnly(filtersProvider.PrivateCoursesOnly);
            }

            string filtersString = builder.Build();
            // The built filter string is wrapped into a tee-time search deep link, which becomes
            // the entry's FiltersQuery.
            string result = GnDeepLinkUtil.GetTeeTimeSearchUrl(filtersString);

            return result;
        }


        protected virtual bool TryUpdatePreviousSearch(FederatedSearchResult searchResult)
        {
            // The entry is found with List.IndexOf. When it is found, the entire list is written
            // back under the single key, not just the changed entry.
            int indexOf = PreviousSearches.IndexOf(searchResult);

            if (indexOf != -1)
            {
                PreviousSearches[indexOf] = searchResult;
                Cache.InsertObject(CACHE_KEY_PREVIOUS_SEARCHES, PreviousSearches);
            }

            return indexOf != -1;
        }

        public virtual void Initialize()
        {
            // The flag, together with removing the handler before adding it, keeps a single
            // FilterChanged subscription even if Initialize is called again.
            if (!isInitialized)
            {
                filtersProvider.FilterChanged -= OnFilterChanged;
                filtersProvider.FilterChanged += OnFilterChanged;
                isInitialized = true;
            }

        }

        protected virtual void OnFilterChanged(object sender, FilterChangedEventArgs e) => TrySaveCurrentFilters();

        public virtual async Task<List<FederatedSearchResult>> GetCachedSearchesAsync()
        {
            // Reads the cache only while the in-memory list is null; later calls return that list
            // without touching the cache.
            if (PreviousSearches == null)
            {
                try
                {
                    List<FederatedSearchResult> cachedPreviousSearches = await Cache.GetObject<List<FederatedSearchResult>>(CACHE_KEY_PREVIOUS_SEARCHES);
                    // A null stored value becomes an empty list.
                    PreviousSearches = cachedPreviousSearches ?? new List<FederatedSearchResult>();
                }
                catch
                {
                    // A missing key or a failed read also yields an empty list instead of an
                    // exception.
                    PreviousSearches = new List<FederatedSearchResult>();
                }
            }

            return PreviousSearches;
        }

        public virtual void SaveSearchResults(IList<FederatedSearchResult> list) => Task.Run(()=>SaveSearchResultsAsync(list));
            
        public virtual async Task SaveSearchResultsAsync(IList<FederatedSearchResult> list)
        {
            try
            {
                // Writes to the cache first. The in-memory list is replaced with a copy only after
                // the write succeeds; an exception is swallowed and leaves the old in-memory list
                // in place.
                await Cache.InsertObject(CACHE_KEY_PREVIOUS_SEARCHES, list);
                // A null list sets PreviousSearches to null, so the next read reloads from the
                // cache.
                PreviousSearches = list?.ToList();
            }
            catch
            {

            }
        }

        public virtual void ClearSearchResults() => Task.Run(ClearSearchResultsAsync);

        public virtual async Task ClearSearchResultsAsync()
        {
            try
            {
                await Cache.InvalidateObject<List<FederatedSearchResult>>(CACHE_KEY_PREVIOUS_SEARCHES);
                // Reset after invalidation, so the next GetCachedSearchesAsync finds no stored
                // entry and falls back to an empty list.
                PreviousSearches = null;
            }
            catch
            {

            }
        }

    }
}
