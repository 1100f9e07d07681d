/*
 * View items for a round. RoundGolferItem adds the player's round, course and chosen tee marker to
 * a customer profile and turns them into tee and handicap labels. RoundTeeMarkerItem reuses the
 * setup tee marker item unchanged. RoundHistoryItem formats one past round summary for a history
 * list.
 */
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.CoursePlay.Util;
using CyleRa.Compete.Services.CoursePlay.Util;
using CyleRa.Compete.Services.GraphApi.Util;
using CyleRa.Compete.Social.Models;
using CyleRa.Compete.Util;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound;

namespace CyleRa.Compete.CoursePlay.Models
{
    public class RoundGolferItem : CustomerProfileViewItem
    {
        public PlayerRoundDetail PlayerRound { get; set; }

        public GolfCourseDetail GolfCourse { get; set; }

        public TeeMarker TeeMarker { get; set; }

        public bool IsCaptain { get; set; }

        public bool CanRemove { get; set; }

        /// <summary>
        /// Falls back to 0 with no tee marker, so TeeMarkerText then reads " (0 yds)".
        /// </summary>
        public int TotalDistanceYards => TeeMarker?.GetTotalDistanceYards() ?? 0;

        public string TeeMarkerText => $"{TeeMarker?.Name ?? string.Empty} ({TotalDistanceYards} yds)";

        public string CourseHandicapText
        {
            get
            {
                // Comparing with true makes a null round count as non-handicap scoring, which
                // returns null instead of a label.
                if (PlayerRound?.IsHandicapScoring() == true)
                {
                    var hcpText = ScorecardUtil.GetHcpText(PlayerRound?.PlayingHandicap);
                    return $"Course HCP {hcpText}";
                }
                else
                {
                    return null;
                }
            }
        }
    }

    public class RoundTeeMarkerItem : SetupTeeMarkerItem
    {
    }

    public class RoundHistoryItem : ViewItem<PlayerRoundSummary>
    {
        public string ScoreText => ScorecardUtil.GetStringValue(Data?.TotalGrossStrokes, true);
        public string CourseNameText => Data?.GolfCourse?.CourseName;
        /// <summary>
        /// Always the name of the golf format, whatever round Data holds.
        /// </summary>
        public string GameFormatText => GameFormatExtensions.GetName(GameFormat.golf);
        /// <summary>
        /// TeeTimeUtc is used directly with ToShortDateString, so the UTC date is shown without
        /// time zone conversion, in the current culture's short format. The value is null only when
        /// there is no summary.
        /// </summary>
        public string DateText => Data?.TeeTimeUtc == null ? null : Data.TeeTimeUtc.ToShortDateString();
    }
}
