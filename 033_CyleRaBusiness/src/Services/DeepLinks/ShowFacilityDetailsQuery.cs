/*
 * A FacilityQuery with no name, dated with the UTC time at construction, so two instances made at
 * different moments are unequal.
 */
using System;

namespace CyleRa.Business.Services.DeepLinks
{
    public class ShowFacilityDetailsQuery : FacilityQuery
    {
        public ShowFacilityDetailsQuery(string source, int facilityId) : base(source, facilityId, null, DateTime.UtcNow) { }
    }
}
