/*
 * Keeps the tee-time search filters and state in the platform settings store behind static
 * properties. Each getter returns the stored value when present and otherwise a default held in a
 * private field, which Initialize fills. Each Reset method removes a stored key so the getter
 * falls back to that default again. Enum values are stored as ints, while the facility list and
 * the location are stored as JSON strings.
 */
using Cylera.Mobile.TeetimesResult.Models;
using Newtonsoft.Json;
using Plugin.Settings;
using Plugin.Settings.Abstractions;
using System;

namespace CyleRa.Business.Services.TeetimesResult
{
    internal static class Settings
    {
        /// <summary>
        /// These fields hold only the in-memory defaults set by Initialize; they are never written
        /// to storage and stay at the type defaults until Initialize runs.
        /// </summary>
        private static int players;
        private static bool cartIncluded;
        private static bool hotDealsOnly;
        private static bool privateCoursesOnly;
        private static bool hidePrivateCourseFilter;
        private static int minPrice;
        private static int maxPrice;
        private static int minHour;
        private static int maxHour;
        private static TeetimeSortingType sorting;
        private static double distanceInMiles;
        private static bool mediaOn;
        private static Holes numberOfHoles;
        private static int[] facilitiesSelected;
        private static ISettings AppSettings => CrossSettings.Current;

        /// <summary>
        /// Changes only the fallback defaults; values already stored keep winning until they are
        /// reset.
        /// </summary>
        public static void Initialize(int players,
            bool cartIncluded,
            bool hotDealsOnly,
            int minPrice,
            int maxPrice,
            int minHour,
            int maxHour,
            TeetimeSortingType sorting,
            double distanceInMiles,
            Holes numberOfHoles,
            bool mediaOn,
            bool privateCoursesOnly,
            bool hidePrivateCourseFilter,
            int[] facilitiesSelected = null)
        {
            Settings.players = players;
            Settings.cartIncluded = cartIncluded;
            Settings.hotDealsOnly = hotDealsOnly;
            Settings.minPrice = minPrice;
            Settings.maxPrice = maxPrice;
            Settings.minHour = minHour;
            Settings.maxHour = maxHour;
            Settings.sorting = sorting;
            Settings.distanceInMiles = distanceInMiles;
            Settings.numberOfHoles = numberOfHoles;
            Settings.mediaOn = mediaOn;
            Settings.privateCoursesOnly = privateCoursesOnly;
            Settings.hidePrivateCourseFilter = hidePrivateCourseFilter;
            Settings.facilitiesSelected = facilitiesSelected;
        }

        /// <summary>
        /// Clears location, active search date and filters; PromotedCampaignsOnly and
        /// HidePrivateCourseFilter have no reset here and keep their stored values.
        /// </summary>
        public static void ResetAll()
        {
            ResetLocation();
            ResetActiveSearch();
            ResetFilters();
        }

        public static void ResetActiveSearch()
        {
            ResetActiveSearchDate();
        }

        /// <summary>
        /// Omits HidePrivateCourseFilter and PromotedCampaignsOnly, so those survive a filter
        /// reset.
        /// </summary>
        public static void ResetFilters()
        {
            ResetPlayers();
            ResetCartIncluded();
            ResetHotDealsOnly();
            ResetMinPrice();
            ResetMaxPrice();
            ResetMinHour();
            ResetMaxHour();
            ResetSorting();
            ResetDistanceInMiles();
            ResetNumberOfHoles();
            ResetMediaOn();
            ResetPrivateCoursesOnly();
            ResetFacilitiesSelected();
        }

        public static int[] FacilitiesSelected
        {
            get
            {
                var jsonSerializerSettings = new JsonSerializerSettings() { TypeNameHandling = TypeNameHandling.All };
                // The default is the serialized Initialize value; if that field is null it
                // serializes as JSON null and the getter returns null.
                var settingsValue = AppSettings.GetValueOrDefault("FacilitiesSelected", JsonConvert.SerializeObject(facilitiesSelected, jsonSerializerSettings));
                return JsonConvert.DeserializeObject<int[]>(settingsValue, jsonSerializerSettings);
            }
            set
            {
                var jsonSerializerSettings = new JsonSerializerSettings() { TypeNameHandling = TypeNameHandling.All };
                // Assigning null stores an empty array, so a later read returns an empty array
                // rather than null or the default.
                var facilitiesSelectedToUpdate = value != null ? JsonConvert.SerializeObject(value, jsonSerializerSettings) : JsonConvert.SerializeObject(new int[] { }, jsonSerializerSettings);
                AppSettings.AddOrUpdateValue("FacilitiesSelected", facilitiesSelectedToUpdate);
            }
        }

        public static void ResetFacilitiesSelected()
        {
            // After removal the getter falls back to the array passed to Initialize.
            AppSettings.Remove("FacilitiesSelected");
        }

        public static DateTime ActiveSearchDate
        {
            get
            {
                // With nothing stored, the current time is returned and changes on each read until
                // a value is set.
                var ticks = AppSettings.GetValueOrDefault("ActiveSearchDate", DateTime.Now.Ticks);
                return new DateTime(ticks);
            }
            set
            {
                // Stored as ticks, so Kind is not kept; reading back always gives a DateTime built
                // from ticks alone.
                AppSettings.AddOrUpdateValue("ActiveSearchDate", value.Ticks);
            }
        }

        public static void ResetActiveSearchDate()
        {
            AppSettings.Remove("ActiveSearchDate");
        }

        public static UserPreferedLocation Location
        {
            get
            {
                var jsonSerializerSettings = new JsonSerializerSettings() { TypeNameHandling = TypeNameHandling.All };
                // TypeNameHandling.All writes the concrete type name into the JSON, so
                // deserialization rebuilds the type that was stored rather than a plain
                // UserPreferedLocation.
                var settingsValue = AppSettings.GetValueOrDefault("Location", JsonConvert.SerializeObject(new UserCurrentLocation(), jsonSerializerSettings));
                return JsonConvert.DeserializeObject<UserPreferedLocation>(settingsValue, jsonSerializerSettings);
            }
            set
            {
                var jsonSerializerSettings = new JsonSerializerSettings() { TypeNameHandling = TypeNameHandling.All };
                // A null assignment stores a new UserCurrentLocation instead of removing the key.
                var locationToUpdate = value != null ? JsonConvert.SerializeObject(value, jsonSerializerSettings) : JsonConvert.SerializeObject(new UserCurrentLocation(), jsonSerializerSettings);
                AppSettings.AddOrUpdateValue("Location", locationToUpdate);
            }
        }

        public static void ResetLocation()
        {
            AppSettings.Remove("Location");
        }

        public static int Players
        {
            get
            {
                // The stored value wins over the Initialize default; ResetPlayers removes it so
                // the default applies again.
                return AppSettings.GetValueOrDefault("Players", players);
            }
            set
            {
                AppSettings.AddOrUpdateValue("Players", value);
            }
        }

        public static void ResetPlayers()
        {
            AppSettings.Remove("Players");
        }

        public static bool CartIncluded
        {
            get
            {
                return AppSettings.GetValueOrDefault("CartIncluded", cartIncluded);
            }
            set
            {
                AppSettings.AddOrUpdateValue("CartIncluded", value);
            }
        }

        public static void ResetCartIncluded()
        {
            AppSettings.Remove("CartIncluded");
        }

        public static bool HotDealsOnly
        {
            get
            {
                return AppSettings.GetValueOrDefault("HotDealsOnly", hotDealsOnly);
            }
            set
            {
                AppSettings.AddOrUpdateValue("HotDealsOnly", value);
            }
        }

        public static void ResetHotDealsOnly()
        {
            AppSettings.Remove("HotDealsOnly");
        }

        public static bool PromotedCampaignsOnly
        {
            get
            {
                // Defaults to false rather than to an Initialize field, and no Reset method
                // removes it.
                return AppSettings.GetValueOrDefault("PromotedCampaignsOnly", false);
            }
            set
            {
                AppSettings.AddOrUpdateValue("PromotedCampaignsOnly", value);
            }
        }

        public static bool PrivateCoursesOnly
        {
            get
            {
                return AppSettings.GetValueOrDefault("PrivateCoursesOnly", privateCoursesOnly);
            }
            set
            {
                AppSettings.AddOrUpdateValue("PrivateCoursesOnly", value);
            }
        }

        public static bool HidePrivateCourseFilter
        {
            get
            {
                // The default comes from Initialize, but no Reset method removes this key.
                return AppSettings.GetValueOrDefault("HidePrivateCourseFilter", hidePrivateCourseFilter);
            }
            set
            {
                AppSettings.AddOrUpdateValue("HidePrivateCourseFilter", value);
            }
        }

        public static void ResetPrivateCoursesOnly()
        {
            AppSettings.Remove("PrivateCoursesOnly");
        }

        public static int MinPrice
        {
            get
            {
                return AppSettings.GetValueOrDefault("MinPrice", minPrice);
            }
            set
            {
                AppSettings.AddOrUpdateValue("MinPrice", value);
            }
        }

        public static void ResetMinPrice()
        {
            AppSettings.Remove("MinPrice");
        }

        public static int MaxPrice
        {
            get
            {
                return AppSettings.GetValueOrDefault("MaxPrice", maxPrice);
            }
            set
            {
                AppSettings.AddOrUpdateValue("MaxPrice", value);
            }
        }

        public static void ResetMaxPrice()
        {
            AppSettings.Remove("MaxPrice");
        }

        public static int MinHour
        {
            get
            {
                return AppSettings.GetValueOrDefault("MinHour", minHour);
            }
            set
            {
                AppSettings.AddOrUpdateValue("MinHour", value);
            }
        }

        public static void ResetMinHour()
        {
            AppSettings.Remove("MinHour");
        }

        public static int MaxHour
        {
            get
            {
                return AppSettings.GetValueOrDefault("MaxHour", maxHour);
            }
            set
            {
                AppSettings.AddOrUpdateValue("MaxHour", value);
            }
        }

        public static void ResetMaxHour()
        {
            AppSettings.Remove("MaxHour");
        }

        public static TeetimeSortingType Sorting
        {
            get
            {
                // The enum is stored as its int value; a stored int is cast back even if it
                // matches no defined member.
                return (TeetimeSortingType)AppSettings.GetValueOrDefault("Sorting", (int)sorting);
            }
            set
            {
                AppSettings.AddOrUpdateValue("Sorting", (int)value);
            }
        }

        public static void ResetSorting()
        {
            AppSettings.Remove("Sorting");
        }

        public static double DistanceInMiles
        {
            get
            {
                // The default comes from Initialize; ResetDistanceInMiles removes the stored
                // value.
                return AppSettings.GetValueOrDefault("DistanceInMiles", distanceInMiles);
            }
            set
            {
                AppSettings.AddOrUpdateValue("DistanceInMiles", value);
            }
        }

        public static void ResetDistanceInMiles()
        {
            AppSettings.Remove("DistanceInMiles");
        }

        public static Holes NumberOfHoles
        {
            get
            {
                // Stored as an int like Sorting and cast back to Holes on read.
                return (Holes)AppSettings.GetValueOrDefault("NumberOfHoles", (int)numberOfHoles);
            }
            set
            {
                AppSettings.AddOrUpdateValue("NumberOfHoles", (int)value);
            }
        }

        public static void ResetNumberOfHoles()
        {
            AppSettings.Remove("NumberOfHoles");
        }

        public static bool MediaOn
        {
            get
            {
                // Falls back to the Initialize value when nothing is stored; ResetMediaOn, called
                // from ResetFilters, removes the key.
                return AppSettings.GetValueOrDefault("MediaOn", mediaOn);
            }
            set
            {
                AppSettings.AddOrUpdateValue("MediaOn", value);
            }
        }

        public static void ResetMediaOn()
        {
            AppSettings.Remove("MediaOn");
        }
    }
}
