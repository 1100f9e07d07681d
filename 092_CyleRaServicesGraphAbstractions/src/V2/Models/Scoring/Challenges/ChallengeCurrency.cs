/*
 * One currency available for challenges: the CurrencyCode enum value, its ISO code as a string, a
 * name and an Enabled flag.
 */
using Golf.Abstractions.Models.Money;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.Challenges
{
    [DataContract]
    public class ChallengeCurrency
    {
        [DataMember]
        public CurrencyCode CurrencyId { get; set; }

        [DataMember]
        public string CurrencyIsoCode { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public bool Enabled { get; set; }
    }
}
