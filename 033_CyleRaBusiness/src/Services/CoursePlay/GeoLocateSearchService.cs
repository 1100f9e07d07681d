using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.CoursePlay.Service.RoundSetup;
using CyleRa.Mobile.Models;

namespace CyleRa.Business.Services.CoursePlay
{
    /// <summary>
    /// The course-play place search: the places matching a typed query, through the geo lookup.
    /// </summary>
    public class GeoLocateSearchService
    {
        protected IGeoLookup GeoLookup { get; }

        public GeoLocateSearchService(IGeoLookup geoLookup)
        {
            GeoLookup = geoLookup ?? throw new ArgumentNullException(nameof(geoLookup));
        }

        public async Task<IList<GeoSearchHit>> SearchAsync(string query)
        {
            var response = await GeoLookup.LookupAsync(query);
            return response?.hits ?? new List<GeoSearchHit>();
        }
    }
}
