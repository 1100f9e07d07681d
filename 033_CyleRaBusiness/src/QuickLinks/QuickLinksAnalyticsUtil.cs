/*
 * Logs analytics for quick link and sponsor tiles and builds a short, comma-joined trail of tapped
 * quick link ids. Taps and first impressions go to separate events depending on IsSponsor.
 * Impressions are deduplicated by tile id in a static set for the life of the process. Tapped
 * non-sponsor ids collect in a static list of up to fifteen, and TrackingMetadata joins them into
 * a cached string until an append or clear resets it. All state is static with no locking, and
 * failures inside the tap and impression handlers are swallowed.
 */
using System;
using System.Collections.Generic;

namespace CyleRa.Business.QuickLinks
{
    public static class QuickLinksAnalyticsUtil
    {
        #region Event Handlers
        /// <summary>
        /// Created lazily on the first impression; nothing in this class removes entries, so each
        /// id is logged at most once.
        /// </summary>
        static ISet<string> tileImpressions;
        public static void OnQuickLinkTap(QuickLinkMessage item, string viewName)
        {
            try
            {
                //Quick Links
                if (item.IsSponsor == false)
                {
                    AppAnalytics.LogExploreTilesTapsCustomEvent(GetTitle(item, viewName), item?.Id);
                }
                //Sponsors
                else
                {
                    AppAnalytics.LogSponsorTilesTapsCustomEvent(GetSponsorItemLabel(item, viewName), GetId(item));
                }
                AppendTrackingMetadata(item);
            }
            catch (Exception) { }
        }

        public static void OnQuickLinkTileImpression(QuickLinkMessage item, string viewName)
        {
            try
            {
                if (item == null)
                {
                    return;
                }

                if (tileImpressions == null)
                    tileImpressions = new HashSet<string>();

                // Tiles without an id share one key, so only the first such tile is ever logged.
                string itemId = string.IsNullOrWhiteSpace(item.Id) ? "unknown_tile_id": item.Id;

                if (!tileImpressions.Contains(itemId))
                {
                    //Quick Links
                    if (item.IsSponsor == false)
                    {
                        AppAnalytics.LogQuickLinkTilesImpressionsCustomEvent(GetTitle(item, viewName), itemId);
                    }
                    //Sponsors
                    else
                    {
                        AppAnalytics.LogSponsorTilesImpressionsCustomEvent(GetSponsorItemLabel(item, viewName), itemId);
                    }
                    tileImpressions.Add(itemId);
                }
            }
            catch { }
        }

        /// <summary>
        /// Cache of the joined string; null means it must be rebuilt from dataElements.
        /// </summary>
        static string trackingMetadata = null;
        static IList<string> dataElements = new List<string>();
        const int TrackingMetadataMaxCount = 15;
        const int StringMaxSize = 36;
        const string delim = ",";

        public static string TrackingMetadata
        {
            get
            {
                if (trackingMetadata == null)
                {
                    if (dataElements?.Count > 0)
                    {
                        // For example, elements "a%20b" and "c" join to "a%20b,c". With no
                        // elements the cache stays null and an empty string is returned.
                        trackingMetadata = string.Join(delim, dataElements);
                    }
                }

                return trackingMetadata ?? string.Empty;
            }
        }

        public static void AppendTrackingMetadata(QuickLinkMessage item)
        {
            // only quick link tiles
            if (item?.IsSponsor ?? true)
            {
                return;
            }

            try
            {
                string uniqueTileIdentifier = EscapeString(item?.Id);

                // Once fifteen ids are held, further taps are dropped without notice, and repeated
                // taps on the same tile add duplicates.
                if (dataElements?.Count < TrackingMetadataMaxCount)
                {
                    dataElements?.Add(uniqueTileIdentifier);
                    // Clears the cached string so the next read includes the new id.
                    trackingMetadata = null;
                }
            }
            catch { }
        }

        public static void ClearTrackingMetadata()
        {
            dataElements?.Clear();
            trackingMetadata = null;
        }

        static string EscapeString(string s)
        {
            // Ids longer than 36 characters are cut to 36 before escaping, so the escaped form can
            // still be longer, since a space becomes %20.
            if(s.Length > StringMaxSize)
            {
                s = s.Substring(0, StringMaxSize);
            }

            return Uri.EscapeDataString(s);
        }
        #endregion

        #region Helpers

        static string GetId(QuickLinkMessage item) => item?.Id ?? "0";
        static string GetTitle(QuickLinkMessage item, string viewName) => $"{item?.Id ?? "Unknown Tile"} - {viewName}";
        static string GetSponsorItemLabel(QuickLinkMessage item, string viewName) => $"{item?.Id ?? "Unknown Sponsor"} - {viewName}";
        #endregion
    }
}
