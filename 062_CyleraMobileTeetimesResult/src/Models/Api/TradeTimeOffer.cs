/*
 * Data contract for a trade time offer on a standard tee time rate. It holds a percentage
 * adjustment, floor prices, a player rule and an optional date window.
 */
using System;
using System.Runtime.Serialization;
using CyleRa.Mobile.Models.DataContracts;

namespace Cylera.Mobile.TeetimesResult.Models.Api
{
    /// <summary>
    /// Represents a Trade Time Offer for a particular standard Teetime Rate
    /// </summary>
    [DataContract]
    public class TradeTimeOffer
    {
        [DataMember]
        public decimal AdjustPercent { get; set; }

        [DataMember]
        public decimal FloorPrice { get; set; }

        [DataMember]
        public CyleRa.Mobile.Models.Enumerations.PlayerRule PlayerRule { get; set; }

        [DataMember]
        public decimal SuggestedFloorRate { get; set; }

        /// <summary>
        /// Both dates are nullable, so a missing date deserializes as null instead of
        /// DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime? StartDate { get; set; }

        [DataMember]
        public DateTime? EndDate { get; set; }
    }
}
