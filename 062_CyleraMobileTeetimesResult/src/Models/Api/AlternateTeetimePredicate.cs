using System;
using System.Runtime.Serialization;

namespace Cylera.Mobile.TeetimesResult.Models.Api
{
    [DataContract]
    public class AlternateTeetimePredicate
    {
        [DataMember]
        public DateTime PlayTime { get; set; }

        [DataMember]
        public long Facilityid { get; set; }

        [DataMember]
        public CyleRa.Mobile.Models.Enumerations.PlayerRule PlayerRule { get; set; }

        [DataMember]
        public float Rate { get; set; }

        [DataMember]
        public int PlayerCount { get; set; }
    }
}
