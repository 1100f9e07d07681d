/*
 * Extends the shared round game manager with auto-scoring: when the round settings enable it, a
 * new score entry for a hole without a score is pre-filled with an estimated gross score. Loading
 * is ordered so the settings service reads its settings from the scoring cache before the base
 * class loads the round game and selected hole. Until settings exist, the null-conditional read
 * treats auto-scoring as off, so an entry is never pre-filled before the settings are loaded.
 */
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Compete.Services.AutoScoring.Agents;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.Services.CoursePlay.Models;
using CyleRa.Compete.Services.ScoringEngine.Interfaces;
using System;
using System.Threading.Tasks;

namespace CyleRa.Compete.Services.CoursePlay.Services
{
    /// <summary>
    /// Specialized round game manager for all versions of compete.
    /// </summary>
    public class CompeteRoundGameManager : RoundGameManager
    {        
        //--------------------------------------------------------------

        #region Protected Properties

        protected AutoScoringAgent AutoScoringAgent { get; }
        /// <summary>
        /// Its RoundSettings is read on every score-context creation and filled by
        /// LoadRoundSettings during load.
        /// </summary>
        protected IRoundSettingsService RoundSettingsService { get; }

        #endregion

        //--------------------------------------------------------------

        #region Ctor

        public CompeteRoundGameManager(
            IAuthenticationService authService,
            IRoundScoringService roundScoringService,
            ICompeteRoundScoringCache coursePlayCache,
            IRoundSettingsService roundSettingsService,
            AutoScoringAgent autoScoringAgent)
            : base(authService, roundScoringService, coursePlayCache)
        {
            // Both extra dependencies are null-checked after the base constructor has already
            // validated and stored its own three.
            AutoScoringAgent = autoScoringAgent ?? throw new ArgumentNullException(nameof(autoScoringAgent));
            RoundSettingsService = roundSettingsService ?? throw new ArgumentNullException(nameof(roundSettingsService));
        }

        #endregion

        //--------------------------------------------------------------

        #region Round Game Manager overrides
        
        public override HoleScoreChange CreateScoreChangeContext(int holeNumber, int? playerRoundId = null)
        {
            // The base context is built first, and auto-scoring only adjusts its Strokes
            // afterwards.
            var result = base.CreateScoreChangeContext(holeNumber, playerRoundId);

            // If the user has enabled auto scoring a suggestion needs to be 
            // added to the data entry row.
            bool autoScoringEnabled = RoundSettingsService.RoundSettings?.AutoScoringEnabled ?? false;
            // A null context from the base skips the suggestion and is returned as is.
            if (autoScoringEnabled && result != null)
            {
                // Unless there is already a score on the hole, add the suggested score
                if (!result.HasScore())
                {
                    // The estimate is looked up by hole number alone; the optional player round id
                    // plays no part in it.
                    var suggestedScore = AutoScoringAgent.GetEstimatedGrossScore(holeNumber);
                    // When no estimate is available, Strokes keeps whatever value the base context
                    // set.
                    if (suggestedScore != null)
                    {
                        result.Strokes = suggestedScore;
                    }
                }
            }

            // The same context object is returned, with Strokes replaced only when auto-scoring is
            // on, the hole has no score and an estimate exists.
            return result;
        }

        #endregion

        //--------------------------------------------------------------

        #region Overrides - BaseRoundGameManager

        protected override async Task LoadRoundDataAsync()
        {
            // Load the round settings first since LoadRounddData() will access them
            await RoundSettingsService.LoadRoundSettings();

            // Proceed with normal hierarchy
            await base.LoadRoundDataAsync();
        }

        #endregion
    }
}
