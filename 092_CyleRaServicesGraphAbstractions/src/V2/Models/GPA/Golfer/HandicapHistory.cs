/*
 * Wraps a golfer's handicap revisions in one list so they serialize as a single contract.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.GPA.Golfer
{
    [DataContract]
    public class HandicapHistory
    {
        [DataMember]
        public List<HandicapRevision> HandicapRevisions { get; set; }
    }
}
