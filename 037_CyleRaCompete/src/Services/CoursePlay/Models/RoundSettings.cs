/*
 * Per-round preferences for automatic scoring and units, serialized as a data contract, with units
 * defaulting to imperial.
 */
using System.Runtime.Serialization;

namespace CyleRa.Compete.Services.CoursePlay.Models
{
    [DataContract]
    public class RoundSettings
    {
        [DataMember]
        public bool AutoScoringEnabled { get; set; }

        [DataMember]
        public UnitOfMeasure Unit { get; set; } = UnitOfMeasure.Imperial;
    }
}
