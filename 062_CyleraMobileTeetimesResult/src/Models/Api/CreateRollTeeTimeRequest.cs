/*
 * Request payload for creating a roll tee time. It is a data contract, and each member is
 * serialized under its own property name.
 */
using System.Runtime.Serialization;
using CyleRa.Mobile.Models.DataContracts;

namespace Cylera.Mobile.TeetimesResult.Models.Api
{
    /// <summary>
    /// Basic custom object create roll tee time.
    /// </summary>
    [DataContract]
    public class CreateRollTeeTimeRequest
    {
        [DataMember]
        public int PlayerCount { get; set; }

        /// <summary>
        /// Rate is a float, while the prices in TradeTimeOffer are decimals.
        /// </summary>
        [DataMember]
        public float Rate { get; set; }

        [DataMember]
        public string PlayTime { get; set; }

        [DataMember]
        public CyleRa.Mobile.Models.Enumerations.PlayerRule PlayerRule { get; set; }

        /// <summary>
        /// PlayTime and PlayTimeFormatted are separate strings, and nothing here keeps one in step
        /// with the other.
        /// </summary>
        [DataMember]
        public string PlayTimeFormatted { get; set; }
    }
}
