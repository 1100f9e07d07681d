/*
 * Data contract for a tee time rate returned by the API. It identifies the rate and the facility
 * and carries the play date, player rule, rate name, hole count and price.
 */
using System;
using System.Runtime.Serialization;
using CyleRa.Mobile.Models.DataContracts;

namespace Cylera.Mobile.TeetimesResult.Models.Api
{
    /// <summary>
    /// Represents a tee time request returned by the api
    /// </summary>
    [DataContract]
    public class RollTeeTime
    {
        /// <summary>
        /// TeeTimeRateId is a long while FacilityId is an int, so the two ids have different
        /// ranges.
        /// </summary>
        [DataMember]
        public long TeeTimeRateId { get; set; }

        [DataMember]
        public int FacilityId { get; set; }

        [DataMember]
        public DateTime PlayDate { get; set; }

        [DataMember]
        public CyleRa.Mobile.Models.Enumerations.PlayerRule PlayerRule { get; set; }

        [DataMember]
        public string RateName { get; set; }

        /// <summary>
        /// Holes is a plain count, not the Holes enum, where Nine is 1 and Eighteen is 2.
        /// </summary>
        [DataMember]
        public int Holes { get; set; }

        [DataMember]
        public Money Pricing { get; set; }
    }
}
