using System.Collections.Generic;
using System.Runtime.Serialization;
using CyleRa.Mobile.Models.Enumerations;

namespace CyleRa.Mobile.Models.DataContracts
{
    /// <summary>
    /// One bookable rate of a tee time: its price for one player and who and what it suits.
    /// </summary>
    [DataContract]
    public class TeeTimeRate
    {
        [DataMember]
        public long TeeTimeRateID { get; set; }

        [DataMember]
        public string RateName { get; set; }

        [DataMember]
        public TeeTimePrice SinglePlayerPrice { get; set; }

        [DataMember]
        public PlayerRule PlayerRule { get; set; }

        [DataMember]
        public bool AcceptCreditCard { get; set; }

        [DataMember]
        public decimal DiscountPercent { get; set; }

        [DataMember]
        public decimal IpoDiscountPercent { get; set; }

        [DataMember]
        public IList<string> DiscountsApplied { get; set; }

        [DataMember]
        public GolfRange GolfRange { get; set; }

        [DataMember]
        public int HoleCount { get; set; }

        [DataMember]
        public bool IsHotDeal { get; set; }

        [DataMember]
        public IList<string> RateTagCodes { get; set; }

        [DataMember(Name = "Transportation")]
        public string TransportationString { get; set; }

        [IgnoreDataMember]
        public TeeTimeRateTransportationType TransportationType => TransportationString.GetTransportationType();
    }
}
