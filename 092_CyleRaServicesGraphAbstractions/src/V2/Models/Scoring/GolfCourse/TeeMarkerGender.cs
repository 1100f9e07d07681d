/*
 * Tee marker genders, 1 and 2, with no member for 0 or for both.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse
{
    [DataContract]
    public enum TeeMarkerGender
    {
        [EnumMember]
        Male = 1,
        [EnumMember]
        Female = 2
    }
}
