/*
 * Carries a sequence of facility ids with its source URI; the sequence is stored as passed, and
 * this class overrides no equality.
 */
using System.Collections.Generic;
using CyleRa.Mobile.Util.UriQuery.Model;

namespace CyleRa.Business.Services.DeepLinks
{
    public class SpecificFacilitiesOnlineStoreQuery : UriQuery
    {
        public IEnumerable<int> FacilityIds { get; protected set; }
        public SpecificFacilitiesOnlineStoreQuery(string source, IEnumerable<int> facilityIds) : base(source) {
            FacilityIds = facilityIds;
        }
    }
}
