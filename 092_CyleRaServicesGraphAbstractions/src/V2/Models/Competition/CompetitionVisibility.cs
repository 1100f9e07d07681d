/*
 * Who can see a competition, with values 1 to 7; Open and Inviteonly reuse 1 and 2, while Unlisted
 * through Virtual add distinct values.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Competition
{
    [DataContract]
    public enum CompetitionVisibility
    {
        [EnumMember]
        Public = 1,
        [EnumMember]
        InviteOnly = 2,
        [EnumMember]
        Private = 3,

        // Names the app uses for the members above.
        [EnumMember]
        Open = Public,
        /// <summary>
        /// Differs from InviteOnly only by letter case and shares its value, 2.
        /// </summary>
        [EnumMember]
        Inviteonly = InviteOnly,

        [EnumMember]
        Unlisted = 4,

        [EnumMember]
        UnlistedPrivate = 5,

        [EnumMember]
        Facebook = 6,

        [EnumMember]
        Virtual = 7
    }
}
