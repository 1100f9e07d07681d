/*
 * Bit flags for course hole types; RegulationMixedPar|ParThree is 5, and the three together make
 * 7.
 */
using System;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse
{
    [DataContract, Flags]
    public enum GolfCourseHoleType
    {
        [EnumMember]
        RegulationMixedPar = 1,
        [EnumMember]
        ParThreeAndFour = 2,
        [EnumMember]
        ParThree = 4
    }
}
