/*
 * Adds no members to FacilityQuery; its constructor passes every argument straight to the base.
 */
using CyleRa.Business.Services.DeepLinks;
using System;

namespace CyleRa.Business.DeepLinks.Models.Queries
{
    public class SmartPlayFacilityQuery : FacilityQuery
    {

        public SmartPlayFacilityQuery(string source, int facilityId, string facilityName, DateTime datetime) : base(source, facilityId, facilityName,datetime)
        {
        }
    }
}
