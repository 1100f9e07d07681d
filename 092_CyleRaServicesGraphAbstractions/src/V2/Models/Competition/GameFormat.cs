/*
 * Scoring formats in one byte: three values, 1 to 3, with every other member naming one of them.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Competition
{
    [DataContract]
    public enum GameFormat : byte
    { 
        [EnumMember]
        StrokePlay = 1,

        [EnumMember]
        MatchPlay = 2,

        [EnumMember]
        Points = 3,

        // Names the app uses for the members above.
        [EnumMember]
        Stroke = StrokePlay,
        [EnumMember]
        Individual = StrokePlay,
        [EnumMember]
        Match = MatchPlay,
        [EnumMember]
        Stableford = Points,
        [EnumMember]
        StableFord = Points,
        [EnumMember]
        StablefordPoints = Points,
        [EnumMember]
        ModifiedStableford = Points,
        /// <summary>
        /// Converting a shared value such as 3 back to text can yield any of its names, such as
        /// Stableford or StableFord.
        /// </summary>
        [EnumMember]
        golf = StrokePlay
    }
}
