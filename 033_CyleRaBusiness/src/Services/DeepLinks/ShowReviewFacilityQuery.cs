/*
 * A FacilityQuery with no name and the UTC construction time as its date, so instances made at
 * different moments differ.
 */
using System;

namespace CyleRa.Business.Services.DeepLinks
{
    public class ShowReviewFacilityQuery : FacilityQuery
    {
        public ShowReviewFacilityQuery(string source, int facilityId) : base(source, facilityId, null, DateTime.UtcNow) { }
    }
}
