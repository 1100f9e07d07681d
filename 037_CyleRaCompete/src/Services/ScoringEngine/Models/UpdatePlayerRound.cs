using CyleRa.Services.Graph.Abstractions.V2.Contracts.Scoring;

namespace CyleRa.Compete.Services.ScoringEngine.Models
{
    /// <summary>
    /// Represents a request to update presence or score state for a player.
    /// </summary>
    public class UpdatePlayerRound
    {
        /// <summary>
        /// Gets or sets the identifier of the player's round to update.
        /// </summary>
        public int PlayerRoundId { get; set; }

        /// <summary>
        /// Gets or sets the competition ID
        /// </summary>
        public int? CompetitionId { get; set; }

        /// <summary>
        /// Gets or sets the request to edit the player's round.
        /// </summary>
        /// <value>
        /// The request to edit the player's round.
        /// </value>
        public EditPlayerRoundRequest Request { get; set; }
    }
}
