/*
 * Summarises a division's name, capacity, active entry count and entry fee.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Competition
{
    [DataContract]
    public class CompetitionDivisionSummary
    {
        [DataMember]
        public int DivisionId { get; set; }

        [DataMember]
        public int CompetitionId { get; set; }

        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Nullable, so a division may carry no capacity value at all.
        /// </summary>
        [DataMember]
        public int? Capacity { get; set; }

        [DataMember]
        public int ActiveEntries { get; set; }

        /// <summary>
        /// Decimal keeps fees such as 12.50 exact, where float would round.
        /// </summary>
        [DataMember]
        public decimal EntryFee { get; set; }
    }
}
