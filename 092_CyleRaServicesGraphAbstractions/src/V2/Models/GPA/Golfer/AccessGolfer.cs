/*
 * Data-contract record tying an access entry to a golfer. Its own Id is kept apart from GolferId,
 * and it carries the access status and gender enums.
 */
using System.Runtime.Serialization;
using CyleRa.Services.Graph.Abstractions.V2.Models.GPA.Common;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.GPA.Golfer
{
    [DataContract]
    public class AccessGolfer
    {
        [DataMember]
        public string Id { get; set; }

        [DataMember]
        public string GolferId { get; set; }

        [DataMember]
        public AccessStatus AccessStatus { get; set; }

        [DataMember]
        public Gender Gender { get; set; }
    }
}
