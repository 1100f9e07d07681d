using System.Collections.Generic;
using CyleRa.Compete.Services.CoursePlay.Models;
using CyleRa.Compete.Util;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition.LeaderBoard;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;

namespace CyleRa.Compete.WatchApp.Core.Models
{
    // The payloads the phone and the watch send each other, as JSON.

    public class AccountInfo
    {
        public bool IsAuthenticated { get; set; }

        public WatchUserProfile UserProfile { get; set; }
    }

    public class WatchUserProfile
    {
        public string CustomerId { get; set; }

        public string SocialId { get; set; }

        public string PhotoUrl { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public CyleRa.Mobile.Models.Enumerations.Gender? Gender { get; set; }

        public float? Handicap { get; set; }

        [Newtonsoft.Json.JsonIgnore]
        public string Initials => CommonTextUtil.GetName(FirstName, LastName)?.Initials();
    }

    public class WatchRoundSetup
    {
        public GolfCourse GolfCourse { get; set; }

        public TeeMarker Marker { get; set; }

        public int StartingHole { get; set; }
    }

    public class RoundGameInfo
    {
        public WatchRoundGame RoundGame { get; set; }
    }

    public class RoundStateInfo
    {
        public int? CurrentHole { get; set; }
    }

    public class RoundStartRequest
    {
        public WatchRoundSetup RoundSetup { get; set; }
    }

    public class RoundStartResponse
    {
        public bool Success { get; set; }

        public WatchRoundGame RoundGame { get; set; }
    }

    public class RoundEndRequest
    {
        public bool SaveRound { get; set; }
    }

    public class RoundEndResponse
    {
        public bool Success { get; set; }
    }

    public class RoundScoreRequest
    {
        public ScoreUpdateRequest ScoreUpdate { get; set; }
    }

    public class RoundScoreResponse
    {
        public bool Success { get; set; }

        public WatchRoundGame RoundGame { get; set; }
    }

    public class CompetitionIdRequest
    {
        public int CompetitionId { get; set; }
    }

    /// <summary>
    /// The watch sends a CompetitionIdRequest; division and round then read as 0.
    /// </summary>
    public class CompetitionLeaderboardRequest : CompetitionIdRequest
    {
        public int DivisionId { get; set; }

        public int RoundId { get; set; }
    }

    public class CompetitionDetailsResponse
    {
        public bool Success { get; set; }

        public CompetitionDetail Competition { get; set; }
    }

    public class CompetitionLeaderboardResponse
    {
        public bool Success { get; set; }

        public IList<IndividualLeaderBoardEntryBase> LeaderboardItems { get; set; }
    }
}
