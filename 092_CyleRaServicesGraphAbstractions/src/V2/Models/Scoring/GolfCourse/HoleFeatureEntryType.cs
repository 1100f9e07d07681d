/*
 * Kinds of hole feature entry, numbered 1 to 20 without gaps, so the next free value is 21, and 0
 * has no member. As a DataContract enum, each value is written by member name, so renaming a
 * member changes the serialized form even though its number stays.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse
{
    [DataContract]
    public enum HoleFeatureEntryType
    {
        [EnumMember]
        GreenCenter = 1,
        [EnumMember]
        CarryBunkerRight = 2,
        [EnumMember]
        CarryBunkerLeft = 3,
        [EnumMember]
        OutOfBounds = 4,
        [EnumMember]
        CarryWater = 5,
        [EnumMember]
        EndOfFairway = 6,
        [EnumMember]
        FrontWater = 7,
        [EnumMember]
        FrontBunkerLeft = 8,
        [EnumMember]
        FrontBunkerRight = 9,

        // Tags
        [EnumMember]
        TeeBox = 10,
        [EnumMember]
        LayUp = 11,
        [EnumMember]
        Dogleg = 12,
        [EnumMember]
        GreenBack = 13,
        [EnumMember]
        GreenFront = 14,
        [EnumMember]
        Fairway = 15,
        [EnumMember]
        Hazard = 16,
        [EnumMember]
        Tree = 17,
        [EnumMember]
        WasteBunker = 18,
        [EnumMember]
        Other = 19,
        [EnumMember]
        Creek = 20
    }
}
