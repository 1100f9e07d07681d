using System;
using System.Runtime.Serialization;

namespace Cylera.Mobile.TeetimesResult.Models.Api
{
    [DataContract]
    public class TradeTimeOfferPredicate
    {
        [DataMember]
        public DateTime Date { get; set; }

        [DataMember]
        public long Facilityid { get; set; }
    }
}
