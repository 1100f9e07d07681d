/*
 * Hole counts whose values equal the counts, 9 and 18, so a cast to int yields the count.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.GPA.Common
{
    [DataContract]
    public enum Holes
    {
        [EnumMember]
        Nine = 9,

        [EnumMember]
        Eighteen = 18,
    }
}
