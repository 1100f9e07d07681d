using System;
using System.Runtime.Serialization;

namespace CyleRa.Mobile.Models.DataContracts
{
    /// <summary>
    /// The facility and time of a booked tee time.
    /// </summary>
    [DataContract]
    public class TeeTime
    {
        [DataMember]
        public int FacilityID { get; set; }

        [DataMember]
        public DateTime Time { get; set; }
    }
}
