/*
 * Two contracts for beginning a round. IRoundSetupService holds the user's choices of competition,
 * course, tee marker, handicap percentage, guest golfers and side game templates, items and
 * challenges, and can validate or reset them. IRoundStartService turns such a setup into a
 * RoundContext, or resumes an existing player round by id.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.Services.GraphApi.Models;
using CyleRa.Compete.Services.ScoringEngine.Models;
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.SideGame;

namespace CyleRa.Compete.Services.ScoringEngine.Interfaces
{
    public interface IRoundSetupService
    {
        CompetitionDetail SelectedCompetition { get; set; }

        GolfCourse SelectedGolfCourse { get; set; }

        TeeMarker SelectedMarker { get; set; }

        int HandicapPercentage { get; set; }

        IList<CustomerBase> GuestGolfers { get; set; }

        IList<SideGameTemplateVariantSummary> SideGameTemplates { get; set; }

        IList<SideGameTemplateVariantItem> SideGameTemplateItems { get; set; }

        IList<ChallengeConfigurationBase> SideGameChallenges { get; set; }

        int GetRoundSetupToken();

        void ValidateRoundSetup();

        void ResetRoundSetup();
    }

    public interface IRoundStartService
    {
        Task<RoundContext> CreateNewRound(IRoundSetupService roundSetupService);

        /// <summary>
        /// competitionId is nullable, so a resume can be requested without a competition.
        /// </summary>
        Task<RoundContext> ResumeExistingRound(int playerRoundId, int? competitionId);
    }
}
