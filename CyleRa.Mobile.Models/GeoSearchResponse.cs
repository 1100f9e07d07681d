using System.Collections.Generic;

namespace CyleRa.Mobile.Models
{
    /// <summary>
    /// The reply of the geo search API: the places and courses matching the text.
    /// </summary>
    public class GeoSearchResponse
    {
        public List<GeoSearchHit> hits { get; set; }
    }

    /// <summary>
    /// One match; type is "course" for a course and names the kind of place otherwise; location
    /// is where it stands, the point a place's tee-time search is made around.
    /// </summary>
    public class GeoSearchHit
    {
        public string id { get; set; }

        public string title { get; set; }

        public string type { get; set; }

        public Location location { get; set; }
    }
}
