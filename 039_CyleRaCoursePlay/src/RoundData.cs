using System.Collections.Generic;
using System.Runtime.Serialization;
using CyleRa.CoursePlay.Scoring;
using CyleRa.CoursePlay.Scoring.Converter;
using CyleRa.CoursePlay.Scoring.Model;
using Newtonsoft.Json;

namespace CyleRa.CoursePlay
{
    /// <summary>
    /// A round as the "/rounds" resource keeps it: settings, teams, friends and the hole
    /// summaries of every player.
    /// </summary>
    [DataContract]
    public class RoundData
    {
        [DataMember(Name = "id")]
        public int Id { get; set; }

        [DataMember(Name = "userId")]
        public int UserId { get; set; }

        [DataMember(Name = "scoringType")]
        public ScoringTypeEnum ScoringType { get; set; }

        [DataMember(Name = "pickups")]
        public bool Pickups { get; set; }

        [DataMember(Name = "carryovers")]
        public bool Carryovers { get; set; }

        [DataMember(Name = "handicapScoring")]
        public bool HandicapScoring { get; set; }

        [DataMember(Name = "handicapPercentage")]
        public double HandicapPercentage { get; set; }

        [DataMember(Name = "skinValue")]
        public int SkinValue { get; set; }

        [DataMember(Name = "logBunkers")]
        public bool LogBunkers { get; set; }

        [DataMember(Name = "logFairways")]
        public bool LogFairways { get; set; }

        [DataMember(Name = "logGreens")]
        public bool LogGreens { get; set; }

        [DataMember(Name = "logPenalties")]
        public bool LogPenalties { get; set; }

        [DataMember(Name = "logPutts")]
        public bool LogPutts { get; set; }

        [DataMember(Name = "teamSetup")]
        [JsonConverter(typeof(TeamSetupConverter))]
        public IList<Team> TeamSetup { get; set; } = new List<Team>();

        [DataMember(Name = "friends")]
        public IList<Friend> Friends { get; set; } = new List<Friend>();

        [DataMember(Name = "holeSummaries")]
        public IList<HoleSummary> HoleSummaries { get; set; } = new List<HoleSummary>();
    }

    /// <summary>
    /// One player's result on one hole; the user's own rows have no FriendId.
    /// </summary>
    [DataContract]
    public class HoleSummary
    {
        [DataMember(Name = "holeNumber")]
        public int HoleNumber { get; set; }

        [DataMember(Name = "friendId")]
        public int? FriendId { get; set; }

        [DataMember(Name = "par")]
        public int Par { get; set; }

        [DataMember(Name = "holeHandicap")]
        public int HoleHandicap { get; set; }

        [DataMember(Name = "score")]
        public int Score { get; set; }

        [DataMember(Name = "putts")]
        public int? Putts { get; set; }

        [DataMember(Name = "fairway")]
        public string Fairway { get; set; }

        [DataMember(Name = "bunkers")]
        public int? Bunkers { get; set; }

        [DataMember(Name = "penalties")]
        public int? Penalties { get; set; }

    }
}
