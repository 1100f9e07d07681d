/*
 * Carries the side game ids to look up, as 64-bit long values.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Contracts.Scoring
{
    [DataContract]
    public class LookupSideGamesByIdRequest
    {
        [DataMember]
        public List<long> SideGameIds { get; set; }
    }
}
