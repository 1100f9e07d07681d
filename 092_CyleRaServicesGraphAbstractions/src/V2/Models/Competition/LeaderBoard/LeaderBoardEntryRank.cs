/*
 * Rank value with tie details, a flag plus a list of Guids for the tie, and a did-not-finish flag.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Competition.LeaderBoard
{
    [DataContract]
    public class LeaderBoardEntryRank
    {
        [DataMember]
        public int Rank { get; set; }
        [DataMember]
        public bool Tied { get; set; }
        [DataMember]
        public List<Guid> TiedWith { get; set; }
        [DataMember]
        public bool DidNotFinish { get; set; }
    }
}
