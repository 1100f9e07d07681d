/*
 * Bit flags for the hole counts a course allows; both enabled is 3, and 0 has no name.
 */
using System;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse
{
    [DataContract, Flags]
    public enum CourseHoleCountBitMask
    {
        [EnumMember]
        NineHoleEnabled = 1,
        [EnumMember]
        EighteenHoleEnabled = 2
    }
}
