using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using CyleRa.Services.Graph.Abstractions.V2.Models.Customer;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Competition.CompetitionEvent
{
    /// <summary>
    /// CompetitionEvent information
    /// </summary>
    [DataContract]
    public class CompetitionEventModel
    {
        /// <summary>
        /// CompetitionEventName, Description
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// CompetitionEvent Code value, Description
        /// </summary>
        [DataMember]
        public string EasySearchCode { get; set; }

        /// <summary>
        /// OwnerId
        /// </summary>
        [DataMember]
        public Guid OwnerId { get; set; }

        /// <summary>
        /// CustomerIds
        /// </summary>
        [DataMember]
        public List<Guid> CustomerIds { get; set; }
    }
}
