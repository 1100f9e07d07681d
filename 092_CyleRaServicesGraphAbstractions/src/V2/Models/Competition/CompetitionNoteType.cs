using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Competition
{
    /// <summary>
    /// Sorts free-text notes attached to a competition.
    /// </summary>
    [DataContract]
    public enum CompetitionNoteType : byte
    {
        [EnumMember]
        Rules = 1,

        [EnumMember]
        Prizes = 2,

        [EnumMember]
        Notes = 3,

        // Names the app uses for the members above.
        [EnumMember]
        Competition = Notes
    }
}
