using System.Runtime.Serialization;

namespace CyleRa.Mobile.Models.DataContracts
{
    /// <summary>
    /// The golfer who booked a group reservation and invited the others to split its cost.
    /// </summary>
    [DataContract]
    public class OrganizerProfile
    {
        [DataMember]
        public string FirstName { get; set; }

        [DataMember]
        public string LastName { get; set; }

        [DataMember]
        public string AvatarUrl { get; set; }
    }
}
