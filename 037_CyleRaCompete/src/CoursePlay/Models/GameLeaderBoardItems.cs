/*
 * View items for a game leaderboard. GameLeaderBoardItem wraps a game stage and gives its name,
 * description and challenge texts, and it holds the stage's rows in LeaderBoardItems.
 * GameLeaderBoardEntryHeaderItem supplies fixed column labels; only the score label depends on the
 * game format. GameLeaderBoardEntryGolferItem passes each row text to helper methods on the entry.
 * Every Data-based text is null-safe.
 */
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.CoursePlay.Util;
using CyleRa.Compete.Services.CoursePlay.Models;
using CyleRa.Compete.Services.GraphApi.Util;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition.LeaderBoard;
using System.Collections.Generic;

namespace CyleRa.Compete.CoursePlay.Models
{
    public class GameLeaderBoardItem : ViewItem<GameStage>
    {
        public string NameText => Data?.Name ?? string.Empty;

        public string DescriptionText => Data?.Description ?? string.Empty;

        /// <summary>
        /// Only true when the stage has a challenge status. When it is false, ChallengeStatusText
        /// and usually ChallengeAmountText return null.
        /// </summary>
        public bool HasChallenge => Data?.ChallengeStatus != null;

        public string ChallengeStatusText
        {
            get
            {
                if (Data?.ChallengeStatus != null)
                {
                    // Any status other than the three listed falls through to the same null as
                    // having no challenge.
                    switch (Data.ChallengeStatus)
                    {
                        case CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.Challenges.ChallengeStatus.InProgress:
                            return "IN PROGRESS";
                        case CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.Challenges.ChallengeStatus.Cancelled:
                            return "CANCELLED";
                        case CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.Challenges.ChallengeStatus.Completed:
                            return "COMPLETED";
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Null when there is no stage or the stage has no challenge amount.
        /// </summary>
        public string ChallengeAmountText => Data?.ChallengeAmount?.GetStringValue();

        public string GameIconUrl { get; set; }

        /// <summary>
        /// Typed as base ViewItem, so one list can hold a header item and golfer row items
        /// together.
        /// </summary>
        public IList<ViewItem> LeaderBoardItems { get; set; }
    }

    public class GameLeaderBoardEntryHeaderItem : ViewItem
    {
        public CyleRa.Services.Graph.Abstractions.V2.Models.Competition.GameFormat GameFormat { get; set; }

        public string PositionLabelText => "POS";

        public string PlayersLabelText => "PLAYERS";

        public string ThruLabelText => "THRU";

        /// <summary>
        /// StableFord shows "PTS". Every other format, including any added later to the enum, shows
        /// "TOTAL".
        /// </summary>
        public string ScoreLabelText
        {
            get
            {
                switch (GameFormat)
                {
                    case CyleRa.Services.Graph.Abstractions.V2.Models.Competition.GameFormat.StableFord:
                        return "PTS";

                    default:
                        return "TOTAL";
                }
            }
        }
    }

    /// <summary>
    /// Each text is null when Data is null. Otherwise the formatting is done by the entry's helper
    /// methods.
    /// </summary>
    public class GameLeaderBoardEntryGolferItem : ViewItem<IndividualLeaderBoardEntryBase>
    {
        public string PositionText => Data?.GetPositionLabel();

        public string ShortNameText => Data?.GetShortName();

        public string InitialsText => Data?.GetInitials();

        public string ThruText => Data?.GetThruLabel();

        public string ScoreText => Data?.GetScoreLabel();

        public string UserPhotoUrl { get; set; }
    }
}
