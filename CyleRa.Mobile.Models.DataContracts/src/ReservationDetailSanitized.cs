using System;
using System.Runtime.Serialization;

namespace CyleRa.Mobile.Models.DataContracts
{
    /// <summary>
    /// A reservation as shown to the golfers invited to it: when, where and for how many.
    /// </summary>
    [DataContract]
    public class ReservationDetailSanitized
    {
        [DataMember]
        public long ReservationID { get; set; }

        [DataMember]
        public DateTime Time { get; set; }

        [DataMember]
        public int Players { get; set; }

        [DataMember]
        public long FacilityID { get; set; }

        [DataMember]
        public string FacilityName { get; set; }

        [DataMember]
        public TeeTime TeeTime { get; set; }

        [DataMember]
        public int ChannelID { get; set; }

        [DataMember]
        public FacilityDetail FacilityDetail { get; set; }

        [DataMember]
        public ReservationGroup ReservationGroup { get; set; }
    }
}
