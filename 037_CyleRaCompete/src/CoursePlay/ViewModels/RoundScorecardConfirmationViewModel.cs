/*
 * Builds the confirmation screen shown after a round scorecard is saved or submitted. All data
 * comes from the view manager's RoundScorecard. Initialize turns each player scorecard into a list
 * item with a total and label chosen by scoring format, then asks the view manager to update the
 * UI. PlayerItems stays unset until Initialize runs.
 */
using System;
using System.Collections.Generic;
using CyleRa.Compete.Base.ViewModels;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.Services.CoursePlay.Models;
using CyleRa.Compete.Util;

namespace CyleRa.Compete.CoursePlay.ViewModels
{
    public class RoundScorecardConfirmationViewModel : BaseViewModel
    {
        protected IRoundScorecardConfirmationViewManager ViewManager { get; }

        public IList<PlayerScoresItem> PlayerItems { get; protected set; }

        /// <summary>
        /// Read through the view manager on every access rather than cached.
        /// </summary>
        public RoundScorecard RoundScorecard => ViewManager.RoundScorecard;
        public string CourseNameText => RoundScorecard.CourseName;
        public string CompetitionNameText => RoundScorecard.CompetitionName;
        /// <summary>
        /// A null competition name means the scorecard was only saved; any name means it was
        /// submitted.
        /// </summary>
        public string ConfirmationText => RoundScorecard.CompetitionName == null ? TextResource.YourScorecardWasSaved : TextResource.YourScorecardWasSubmitted;

        public RoundScorecardConfirmationViewModel(IRoundScorecardConfirmationViewManager viewManager) : base(viewManager)
        {
            ViewManager = viewManager ?? throw new ArgumentNullException(nameof(viewManager));
        }

        public void Initialize()
        {
            // populate the player items
            PlayerItems = BuildHolesItems();

            // update the ui components
            RunOnUiThread(ViewManager.UpdateUi);
        }

        protected IList<PlayerScoresItem> BuildHolesItems()
        {
            // Gives null, not an empty list, when there is no scorecard data, so PlayerItems can
            // be null after Initialize.
            if (RoundScorecard?.Scorecards == null)
                return null;

            var items = new List<PlayerScoresItem>();
            foreach (var scorecard in RoundScorecard.Scorecards)
            {
                int score;
                string scoreLabel;

                // Stableford shows the Stableford total as points. Any other format shows net when
                // handicap scoring is on and gross otherwise. Example: a stroke round with the
                // handicap flag off shows GrossScoreTotal with the gross label.
                switch (RoundScorecard.ScoringFormat)
                {
                    case ScoringFormat.Stableford:
                        score    = scorecard.StablefordScoreTotal;
                        scoreLabel = TextResource.Points;
                        break;
                    default:
                        // A missing value falls back to false, so gross scoring is the default.
                        var useHcpScoring = RoundScorecard?.UseHandicapScoring ?? false;
                        if (useHcpScoring)
                        {
                            // Net
                            score      = scorecard.NetScoreTotal;
                            scoreLabel = TextResource.NetScore;
                        }
                        else
                        {
                            // Gross
                            score      = scorecard.GrossScoreTotal;
                            scoreLabel = TextResource.GrossScore;
                        }
                        break;
                }

                // One item per scorecard, in the order the round lists them. UserPhotoUrl is null
                // when the scorecard has no player.
                items.Add(new PlayerScoresItem
                {
                    Data           = scorecard,
                    UserPhotoUrl   = scorecard.Player?.PhotoUri,
                    ScoreLabel = scoreLabel,
                    ScoreTotal = score
                });
            }

            return items;
        }
    }
}
