/*
 * Identifies, by customer Guid, the player to mark as a favorite golfer in a competition.
 */
using System;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Contracts.Competition
{
    [DataContract]
    public class CreateCompetitionFavoriteGolferRequest
    {
        [DataMember]
        public Guid PlayerCustomerId { get; set; }
    }
}
