using System.Runtime.Serialization;

namespace CyleRa.Mobile.Models.DataContracts
{
    [DataContract]
    public class ReservationGroup
    {
        [DataMember]
        public int TotalPlayerCount { get; set; }

        [DataMember]
        public OrganizerProfile OrganizerProfile { get; set; }
    }
}
