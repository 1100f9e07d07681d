using System.Collections.Generic;
using System.Runtime.Serialization;
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Competition
{

    /// <summary>
    /// CompetitionSummary
    /// </summary>
    [DataContract]
    public class CompetitionSummary : CompetitionBase<CustomerProfileMicroSummary>
    {

        /// <summary>
        /// Course
        /// </summary>
        [DataMember]
        public List<CompetitionCourse> Courses { get; set; }

        /// <summary>
        /// Minimum Entry Fee
        /// </summary>
        [DataMember]
        public decimal MinimumEntryFree { get; set; }

        /// <summary>
        /// Maximum Entry Fee
        /// </summary>
        [DataMember]
        public decimal MaximumEntryFee { get; set; }
        
    }
}
