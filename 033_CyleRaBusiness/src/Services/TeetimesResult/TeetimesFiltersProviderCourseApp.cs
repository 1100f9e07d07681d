/*
 * Holds the tee time search and filter settings for the course app and announces changes through
 * the FilterChanged event. The values live in the static Settings members, so every instance reads
 * and writes the same state; the provider forwards to them and raises events. In the shown code
 * instances come from Create, which builds the object, seeds Settings through Initialize, and then
 * runs ResetAll. Property setters and the group resets raise FilterChanged after writing, while
 * single-field resets via Reset, and SetActiveSearch without propagation, change Settings
 * silently.
 */
namespace CyleRa.Business.Services.TeetimesResult
{
    using System;
    using System.Linq;
    using Cylera.Mobile.TeetimesResult.Models;
    using Cylera.Mobile.TeetimesResult.Providers;

    public class TeetimesFiltersProviderCourseApp : ITeetimesFiltersProvider
    {
        /// <summary>
        /// Every argument is passed on to Initialize, so these defaults take effect rather than
        /// Initialize's own; for example, maxPrice arrives as 0 unless the caller gives one.
        /// </summary>
        public static ITeetimesFiltersProvider Create(
            int players = 0,
            bool cartIncluded = false,
            bool hotDealsOnly = false,
            int minPrice = 0,
            int maxPrice = 0,
            int minHour = 0,
            int maxHour = 0,
            TeetimeSortingType sorting = TeetimeSortingType.Distance,
            double distanceInMiles = 25,
            Holes numberOfHoles = Holes.All,
            bool mediaOn = true,
            bool privateCoursesOnly = false,
            bool hidePrivateCourseFilter = false,
            int[] facilitiesSelected = null)
        {
            var provider = new TeetimesFiltersProviderCourseApp();

            provider.Initialize(
                players,
                cartIncluded,
                hotDealsOnly,
                minPrice,
                maxPrice,
                minHour,
                maxHour,
                sorting,
                distanceInMiles,
                numberOfHoles,
                mediaOn,
                privateCoursesOnly,
                hidePrivateCourseFilter,
                facilitiesSelected);

            return provider;
        }

        /// <summary>
        /// Private, so outside code must go through Create, which runs Initialize before handing
        /// the instance out.
        /// </summary>
        private TeetimesFiltersProviderCourseApp()
        {
        }

        /// <summary>
        /// Raised with the SettingsFilterType naming what changed; handlers run synchronously on
        /// the thread that made the change.
        /// </summary>
        public event EventHandler<FilterChangedEventArgs> FilterChanged;

        private void Initialize(
            int players = 0,
            bool cartIncluded = false,
            bool hotDealsOnly = false,
            int minPrice = 0,
            int maxPrice = 10000,
            int minHour = 0,
            int maxHour = 0,
            TeetimeSortingType sorting = TeetimeSortingType.Distance,
            double distanceInMiles = 25,
            Holes numberOfHoles = Holes.All,
            bool mediaOn = true,
            bool privateCoursesOnly = false,
            bool hidePrivateCourseFilter = false,
            int[] facilitiesSelected = null)
        {
            Settings.Initialize(
                players,
                cartIncluded,
                hotDealsOnly,
                minPrice,
                maxPrice,
                minHour,
                maxHour,
                sorting,
                distanceInMiles,
                numberOfHoles,
                mediaOn,
                privateCoursesOnly,
                hidePrivateCourseFilter,
                facilitiesSelected);

            // The FilterChanged raised by ResetAll here reaches no handler, because the instance
            // has not yet been returned from Create and nothing can have subscribed.
            this.ResetAll();
        }

        public void ResetSelectedFacilitiesToDefaultsIfNeeded()
        {
            // True when the selection is null or empty: for null, null?.Any() yields null and null
            // == true is false, so the negation is true; for an empty array Any is false, also
            // true; for [4] it is false and nothing changes.
            var condition = !(FacilitiesSelected?.Any() == true);

            if (condition)
            {
                // ToArray copies the configured ids into a new array, so editing the selection's
                // elements leaves the config list untouched; the assignment goes through the
                // property setter and so raises FilterChanged.
                FacilitiesSelected = CyleRa.Model.CyleraConfigConstant.FacilityIds.ToArray();
            }
        }

        public void ResetSelectedFacilitiesToDefaults()
        {
            // Unlike the IfNeeded variant, this replaces any existing selection, and it also
            // notifies through the property setter.
            FacilitiesSelected = CyleRa.Model.CyleraConfigConstant.FacilityIds.ToArray();
        }
        #region Helper Methods

        protected virtual void OnFilterChanged(SettingsFilterType type)
        {
            // With no subscribers the null-conditional call does nothing; the event args carry
            // only the type, not the new value.
            FilterChanged?.Invoke(this, new FilterChangedEventArgs(type));
        }
        #endregion Helper Methods

        public void ResetAll()
        {
            // Each group reset updates Settings before raising the event, so handlers called from
            // it already see the reset values.
            Settings.ResetAll();
            this.OnFilterChanged(SettingsFilterType.All);
        }

        public void ResetLocation()
        {
            Settings.ResetLocation();
            this.OnFilterChanged(SettingsFilterType.Location);
        }

        public void ResetActiveSearch()
        {
            Settings.ResetActiveSearch();
            this.OnFilterChanged(SettingsFilterType.ActiveSearch);
        }

        public void ResetFilters()
        {
            Settings.ResetFilters();
            this.OnFilterChanged(SettingsFilterType.Filters);
        }

        /// <summary>
        /// With propagateEvent true the date goes through the ActiveSearchDate setter and raises
        /// FilterChanged; the default false writes Settings directly, so no handler is told.
        /// </summary>
        public void SetActiveSearch(DateTime date, bool propagateEvent = false)
        {
            if (propagateEvent)
            {
                ActiveSearchDate = date;
            }
            else
            {
                Settings.ActiveSearchDate = date;
            }
        }

        public void Reset(SettingsFilterType type)
        {
            // Only the four group types (All, Location, ActiveSearch, Filters) raise
            // FilterChanged; every other listed case resets a single Settings value silently, and
            // any type not listed, such as PromotedCampaignsOnly, does nothing.
            switch (type)
            {
                case SettingsFilterType.All:
                    this.ResetAll();
                    break;

                case SettingsFilterType.Location:
                    this.ResetLocation();
                    break;

                case SettingsFilterType.ActiveSearch:
                    this.ResetActiveSearch();
                    break;

                case SettingsFilterType.Filters:
                    this.ResetFilters();
                    break;

                // Same Settings.ResetLocation as the Location case, but without notifying
                // handlers.
                case SettingsFilterType.LocationLatLon:
                    Settings.ResetLocation();
                    break;

                case SettingsFilterType.ActiveSearchDate:
                    Settings.ResetActiveSearchDate();
                    break;

                case SettingsFilterType.Players:
                    Settings.ResetPlayers();
                    break;

                case SettingsFilterType.CartIncluded:
                    Settings.ResetCartIncluded();
                    break;

                case SettingsFilterType.HotDealsOnly:
                    Settings.ResetHotDealsOnly();
                    break;

                case SettingsFilterType.MinPrice:
                    Settings.ResetMinPrice();
                    break;

                case SettingsFilterType.MaxPrice:
                    Settings.ResetMaxPrice();
                    break;

                case SettingsFilterType.MinHour:
                    Settings.ResetMinHour();
                    break;

                case SettingsFilterType.MaxHour:
                    Settings.ResetMaxHour();
                    break;

                case SettingsFilterType.Sorting:
                    Settings.ResetSorting();
                    break;

                case SettingsFilterType.DistanceInMiles:
                    Settings.ResetDistanceInMiles();
                    break;

                case SettingsFilterType.NumberOfHoles:
                    Settings.ResetNumberOfHoles();
                    break;

                case SettingsFilterType.MediaOn:
                    Settings.ResetMediaOn();
                    break;
                case SettingsFilterType.PrivateCoursesOnly:
                    Settings.ResetPrivateCoursesOnly();
                    break;
            }
        }

        #region Searching Properties

        /// <summary>
        /// Each notifying setter below writes Settings first and then raises FilterChanged; there
        /// is no equality check, so assigning an unchanged value still notifies.
        /// </summary>
        public UserPreferedLocation Location
        {
            get => Settings.Location;
            set
            {
                Settings.Location = value;
                // Assigning a location reports LocationLatLon, whereas ResetLocation reports
                // Location.
                this.OnFilterChanged(SettingsFilterType.LocationLatLon);
            }
        }

        public DateTime ActiveSearchDate
        {
            get => Settings.ActiveSearchDate;
            set
            {
                Settings.ActiveSearchDate = value;
                this.OnFilterChanged(SettingsFilterType.ActiveSearchDate);
            }
        }

        public int Players
        {
            get => Settings.Players;
            set
            {
                Settings.Players = value;
                this.OnFilterChanged(SettingsFilterType.Players);
            }
        }

        public bool CartIncluded
        {
            get => Settings.CartIncluded;
            set
            {
                Settings.CartIncluded = value;
                this.OnFilterChanged(SettingsFilterType.CartIncluded);
            }
        }

        /// <summary>
        /// Both facility reset methods above assign through this setter, so they notify the same
        /// way.
        /// </summary>
        public int[] FacilitiesSelected
        {
            get => Settings.FacilitiesSelected;
            set
            {
                Settings.FacilitiesSelected = value;
                this.OnFilterChanged(SettingsFilterType.Sorting);
            }
        }

        #endregion Searching Properties
        #region Filters Properties

        public bool HotDealsOnly
        {
            get => Settings.HotDealsOnly;
            set
            {
                Settings.HotDealsOnly = value;
                this.OnFilterChanged(SettingsFilterType.HotDealsOnly);
            }
        }

        /// <summary>
        /// Not a parameter of Create or Initialize and without a case in Reset, so within this
        /// class it changes only through this setter.
        /// </summary>
        public bool PromotedCampaignsOnly
        {
            get => Settings.PromotedCampaignsOnly;
            set
            {
                Settings.PromotedCampaignsOnly = value;
                this.OnFilterChanged(SettingsFilterType.PromotedCampaignsOnly);
            }
        }

        public bool PrivateCoursesOnly
        {
            get => Settings.PrivateCoursesOnly;
            set
            {
                Settings.PrivateCoursesOnly = value;
                this.OnFilterChanged(SettingsFilterType.PrivateCoursesOnly);
            }
        }

        /// <summary>
        /// Unlike the other setters, this writes Settings without raising FilterChanged, and Reset
        /// has no case for it.
        /// </summary>
        public bool HidePrivateCourseFilter
        {
            get => Settings.HidePrivateCourseFilter;
            set => Settings.HidePrivateCourseFilter = value;
        }

        public int MinPrice
        {
            get => Settings.MinPrice;
            set
            {
                Settings.MinPrice = value;
                this.OnFilterChanged(SettingsFilterType.MinPrice);
            }
        }

        public int MaxPrice
        {
            get => Settings.MaxPrice;
            set
            {
                Settings.MaxPrice = value;
                this.OnFilterChanged(SettingsFilterType.MaxPrice);
            }
        }

        public int MinHour
        {
            get => Settings.MinHour;
            set
            {
                Settings.MinHour = value;
                this.OnFilterChanged(SettingsFilterType.MinHour);
            }
        }

        public int MaxHour
        {
            get => Settings.MaxHour;
            set
            {
                Settings.MaxHour = value;
                this.OnFilterChanged(SettingsFilterType.MaxHour);
            }
        }

        public TeetimeSortingType Sorting
        {
            get => Settings.Sorting;
            set
            {
                Settings.Sorting = value;
                this.OnFilterChanged(SettingsFilterType.Sorting);
            }
        }

        /// <summary>
        /// Create defaults the radius to 25, with sorting by Distance.
        /// </summary>
        public double DistanceInMiles
        {
            get => Settings.DistanceInMiles;
            set
            {
                Settings.DistanceInMiles = value;
                this.OnFilterChanged(SettingsFilterType.DistanceInMiles);
            }
        }

        public Holes NumberOfHoles
        {
            get => Settings.NumberOfHoles;
            set
            {
                Settings.NumberOfHoles = value;
                this.OnFilterChanged(SettingsFilterType.NumberOfHoles);
            }
        }

        public bool MediaOn
        {
            get => Settings.MediaOn;
            set
            {
                Settings.MediaOn = value;
                this.OnFilterChanged(SettingsFilterType.MediaOn);
            }
        }
        #endregion Filters Properties
    }
}
