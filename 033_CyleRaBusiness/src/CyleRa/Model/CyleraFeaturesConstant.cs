/*
 * Builds the app's feature list once, from the featuresConstant configuration section, and splits
 * it into menu, bottom-navigation and tab lists sorted by position. Init reads optional overrides
 * for the home, favorites and GPS feature types. It then walks the bottomNav, tabs, menu and
 * notifications arrays, turning each entry into a typed feature object through GetFeatureItem
 * according to its itemType, and afterwards appends booking-engine entries and four fixed features
 * outside any visible zone. The static constructor derives the zone lists from AllFeatures after
 * Init returns, and GetActiveFeatures later filters any of these lists by each feature's own async
 * activity check.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Configuration;
using CyleRa.Business.Features;

namespace CyleRa.Model
{
    public static class CyleraFeaturesConstant
    {
        public static bool HideSearchBar { get; private set; } 
        public static bool HideWelcomePage { get; private set; } 
        public static GnFeatureType HomeFeatureType { get; private set; } = GnFeatureType.Home;
        public static GnFeatureType FavoritesFeatureType { get; private set; } = GnFeatureType.Favorites;
        public static GnFeatureType SmartPlayFeatureType { get; private set; } = GnFeatureType.SmartPlayEvriVik;
        public static GnFeatureType GpsFeatureType { get; private set; } = GnFeatureType.Gps;
        public static IList<GnFeatureItemBase> AllFeatures { get; private set; }
        public static IList<GnFeatureItemBase> MenuFeatures { get; private set; }
        public static IList<GnFeatureItemBase> BottomNavigationFeatures { get; private set; }
        public static IList<GnFeatureItemBase> TabFeatures { get; private set; }

        static CyleraFeaturesConstant()
        {
            // Set before Init runs, so both flags are true even when the featuresConstant section
            // is null.
            HideSearchBar = true;
            HideWelcomePage = true;
            Init();

            // These filters need AllFeatures assigned, which Init does only when the
            // featuresConstant section is non-null. Index restarts at 0 in each zone, so sorting
            // by it restores config order within that zone.
            MenuFeatures = AllFeatures.Where(x => x.Zone == GnFeatureZone.MenuZone).OrderBy(x => x.Index).ToList();
            BottomNavigationFeatures = AllFeatures.Where(x => x.Zone == GnFeatureZone.BottomNavigationZone).OrderBy(x => x.Index).ToList();
            TabFeatures = AllFeatures.Where(x => x.Zone == GnFeatureZone.TabZone).OrderBy(x => x.Index).ToList();
        }

        /// <summary>
        /// Starts every feature's IsActiveAsync check together and awaits them all. Task.WhenAll
        /// returns results in input order, so res[i] belongs to list[i] and the output keeps the
        /// list's order. An empty list gives an empty result, and one failing check makes the whole
        /// call throw.
        /// </summary>
        public static async Task<IEnumerable<GnFeatureItemBase>> GetActiveFeatures(IList<GnFeatureItemBase> list)
        {
            var tasks = list.Select(x => x.IsActiveAsync());
            var res = await Task.WhenAll(tasks);
            var activeFeatures = new List<GnFeatureItemBase>();
            for (int i = 0; i < list.Count; i++)
            {
                if (res[i])
                {
                    activeFeatures.Add(list[i]);
                }
            }
            return activeFeatures;
        }

        private static GnFeatureItemBase GetFeatureItem(IConfigurationSection item, int index, GnFeatureZone zone)
        {
            bool requiresAuth = false;
            // Starts at false and is handed to GetConfigValue with the item and key; only the
            // GnFeatureItemSmartPlay case below uses the result.
            requiresAuth = CyleRaAppConfig.GetConfigValue(requiresAuth, item, "requiresAuth");
            
            // A title is required here, since calling ToString on a missing value throws; url and
            // id may be absent and then stay null.
            var title = item["title"].ToString();
            var url = item["url"]?.ToString();
            var id = item["id"]?.ToString();
            // Convert.ToBoolean treats a missing value as false but throws FormatException for
            // text other than true or false.
            bool isTagRestricted = System.Convert.ToBoolean(item["isTagRestricted"]);
            List<string> tags = item.GetSection("tags")?.GetChildren()?.Select(x => x.Value)?.ToList();
            // An unknown or missing featureType leaves the default GnFeatureType value rather than
            // throwing, unlike the Enum.Parse calls in Init.
            System.Enum.TryParse(item["featureType"], out GnFeatureType featureType);

            // itemType picks the concrete class, and each case passes only the fields that class
            // takes; an unmatched or missing itemType falls through to GnFeatureItem.
            switch (item["itemType"])
            {
                case "GnFeatureItemGnVip":
                    {
                        return new GnFeatureItemGnVip(index, featureType, zone, title);
                    }
                case "GnFeatureItemAuthRequired":
                    {
                        return new GnFeatureItemAuthRequired(index, featureType, zone, title);
                    }
                case "GnFeatureItemWaitForConfig":
                    {
                        return new GnFeatureItemWaitForConfig(index, featureType, zone, title);
                    }
                case "GnFeatureItemSmartPlay":
                    {
                        return new GnFeatureItemSmartPlay(index, featureType, zone, requiresAuth, title, isTagRestricted, tags);
                    }
                case "GnFeatureItemDeveloperMode":
                    {
                        return new GnFeatureItemDeveloperMode(index, featureType, zone, title);
                    }
                case "GnFeatureItemTradeIn":
                    {
                        return new GnFeatureItemTradeIn(index, featureType, zone, title);
                    }
                // Both names build the same GnFeatureUrlItem, which is the type SetTeetimesURLs in
                // CyleraConfigConstant looks for.
                case "GnFeatureUrlItem":
                case "GnFeatureUrlMoreItem":
                    {
                        return new GnFeatureUrlItem(index, featureType, zone, id, title, url, isTagRestricted, tags);
                    }
                case "GnFeatureInbox":
                    {
                        // The inbox item ignores the configured title and id and is built with an
                        // empty string and 0.
                        return new GnFeatureItemInbox(index, featureType, zone, "", 0);
                    }
                default:
                    {
                        // The id becomes a numeric id only if it parses: "42" gives 42, while
                        // "abc" or a missing id gives null.
                        var isIntValid = int.TryParse(id, out var intId);
                        return new GnFeatureItem(index, featureType, zone, title, isIntValid ? intId : (int?) null, isTagRestricted, tags);
                    }
            }
        }

        private static void Init()
        {
            var section = CyleRaAppConfig.GetSection("featuresConstant");

            if (section != null)
            {
                HideSearchBar = true;
                HideWelcomePage = true;
                string homeFeatureType = section["homeFeatureType"];
                string favoritesFeatureType = section["favoritesFeatureType"];
                string gpsFeatureType = section["gpsFeatureType"];
                if (!string.IsNullOrWhiteSpace(homeFeatureType))
                {
                    // Enum.Parse is case-sensitive and throws ArgumentException on an unknown
                    // name, which makes this class's initialization fail.
                    HomeFeatureType = (GnFeatureType)System.Enum.Parse(typeof(GnFeatureType), homeFeatureType);
                }
                if (!string.IsNullOrWhiteSpace(favoritesFeatureType))
                {
                    FavoritesFeatureType = (GnFeatureType)System.Enum.Parse(typeof(GnFeatureType), favoritesFeatureType);
                }
                if (!string.IsNullOrWhiteSpace(gpsFeatureType))
                {
                    GpsFeatureType = (GnFeatureType)System.Enum.Parse(typeof(GnFeatureType), gpsFeatureType);
                }

                // Each zone numbers its items from 0 in config order, so two bottom-nav items get
                // 0 and 1 and three tabs get 0, 1 and 2.
                var index = 0;
                AllFeatures = new List<GnFeatureItemBase>();
                var bottomNav = section.GetSection("bottomNav");
                foreach (var item in bottomNav.GetChildren())
                {
                    AllFeatures.Add(GetFeatureItem(item, index, GnFeatureZone.BottomNavigationZone));
                    index++;
                }

                index = 0;
                var tabs = section.GetSection("tabs");
                foreach (var item in tabs.GetChildren())
                {
                    AllFeatures.Add(GetFeatureItem(item, index, GnFeatureZone.TabZone));
                    index++;
                }

                index = 0;
                var menu = section.GetSection("menu");
                foreach (var item in menu.GetChildren())
                {
                    AllFeatures.Add(GetFeatureItem(item, index, GnFeatureZone.MenuZone));
                    index++;
                }

                // Notification items go into zone None, so none of the three zone lists include
                // them; their running index carries on into the booking-engine entries below.
                index = 0;
                var notifications = section.GetSection("notifications");
                foreach (var item in notifications.GetChildren())
                {
                    AllFeatures.Add(GetFeatureItem(item, index, GnFeatureZone.None));
                    index++;
                }

                var activeEngines = section.GetSection("activeBookingEngineTabs");
                foreach (var item in activeEngines.GetChildren())
                {
                    // A booking-engine type is added only if it parses and no feature already has
                    // that type, so a repeated or already-configured type adds nothing.
                    if (System.Enum.TryParse(item.Value, out GnFeatureType type) && AllFeatures.All(x => x.Type != type))
                    {
                        AllFeatures.Add(new GnFeatureItem(index++, type, GnFeatureZone.None));
                        index++;
                    }
                }

                // These four go last in zone None, so they sit in AllFeatures without appearing in
                // the menu, bottom-nav or tab lists.
                AllFeatures.Add(new GnFeatureItem(index++, GnFeatureType.Inbox, GnFeatureZone.None));
                AllFeatures.Add(new GnFeatureItem(index++, GnFeatureType.SolviTro, GnFeatureZone.None));
                AllFeatures.Add(new GnFeatureItem(index++, GnFeatureType.FacilitySearch, GnFeatureZone.None));
                AllFeatures.Add(new GnFeatureItem(index++, GnFeatureType.GiftCertificates, GnFeatureZone.None));
            }

        }

    }
}
