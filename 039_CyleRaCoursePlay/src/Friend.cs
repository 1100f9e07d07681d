using System.Runtime.Serialization;

namespace CyleRa.CoursePlay
{
    /// <summary>
    /// A golfer the user keeps for scoring rounds (the "/friends" resource).
    /// </summary>
    [DataContract]
    public class Friend
    {
        [DataMember(Name = "id")]
        public int Id { get; set; }

        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "email")]
        public string EmailAddress { get; set; }

        [DataMember(Name = "gender")]
        public ScoringGender Gender { get; set; }

        [DataMember(Name = "handicap")]
        public double? Handicap { get; set; }

        [DataMember(Name = "photoUrl")]
        public string PhotoUrl { get; set; }
    }
}
