/*
 * Defines four zone name strings for search result items and map view carousel slides. Each string
 * is the field name written in snake_case.
 */
namespace CyleRa.Business.Firestore
{
    /// <summary>
    /// Holds the constant strings of zone names
    /// </summary>
    public static class PmpZones
    {
        public static readonly string ZoneSearchResultsTopItem = "zone_search_results_top_item";
        public static readonly string ZoneSearchResultsListItem = "zone_search_results_list_item";
        public static readonly string ZoneMapViewCarouselFirstSlide = "zone_map_view_carousel_first_slide";
        public static readonly string ZoneMapViewCarouselSlide = "zone_map_view_carousel_slide";
    }
}
