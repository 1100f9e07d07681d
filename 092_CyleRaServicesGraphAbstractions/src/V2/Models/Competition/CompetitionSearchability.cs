/*
 * Whether a competition appears in search, in one byte; Searchable and Unsearchable are second
 * names for 1 and 2, equal to SearchEnabled and SearchDisabled.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Competition
{
    [DataContract]
    public enum CompetitionSearchability : byte
    {
        [EnumMember]
        SearchEnabled = 1,
        [EnumMember]
        SearchDisabled = 2,

        // Names the app uses for the members above.
        [EnumMember]
        Searchable = SearchEnabled,
        [EnumMember]
        Unsearchable = SearchDisabled
    }
}
