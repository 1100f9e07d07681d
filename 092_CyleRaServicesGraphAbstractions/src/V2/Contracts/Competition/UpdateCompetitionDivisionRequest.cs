using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Contracts.Competition
{
    /// <summary>
    /// Changes the name, capacity and fee of an existing division.
    /// </summary>
    [DataContract]
    public class UpdateCompetitionDivisionRequest
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public short Capacity { get; set; }

        [DataMember]
        public decimal EntryFee { get; set; }
    }
}
