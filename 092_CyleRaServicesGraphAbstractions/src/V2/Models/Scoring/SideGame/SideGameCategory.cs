namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.SideGame
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Identifies the main categories of a side game, used to help discovery and filtering of side games.
    /// </summary>
    [DataContract]
    public enum SideGameCategory
    {
        /// <summary>
        /// A game using traditional golfing rules.
        /// </summary>
        [EnumMember]
        Traditional = 1,

        /// <summary>
        /// A game that is competition-style, offering an element of competition to other cardholders in the round, but still using the core golfing rules.
        /// </summary>
        [EnumMember]
        Compete = 2,

        [EnumMember]
        Core = 3,

        [EnumMember]
        Challenge = 4,

        [EnumMember]
        Quick = 5
    }
}
