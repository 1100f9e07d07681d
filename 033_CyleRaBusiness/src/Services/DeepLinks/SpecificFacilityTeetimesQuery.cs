/*
 * A FacilityQuery with a caller-given date and no name, created through a public constructor
 * instead of a builder.
 */
using System;

namespace CyleRa.Business.Services.DeepLinks
{
    public class SpecificFacilityTeetimesQuery : FacilityQuery
    {
        public SpecificFacilityTeetimesQuery(string source, int facilityId, DateTime date) : base(source, facilityId, null, date) { }
    }
}
