/*
 * Builds up a CreateSimpleCompetitionRequest along with the chosen courses, visibility and game
 * format, then submits it through CreateCompetition.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Services.Graph.Abstractions.V2.Contracts.Competition;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;

namespace CyleRa.Compete.Services.Competitions.Interfaces
{
    /// <summary>
    /// Byte-backed error kinds. The alias members share values with earlier ones: CouldNotCreate
    /// equals CreateCompetition (1) and InvalidConfiguration equals InvalidCompetitionSetup (2).
    /// ToString on such a value may therefore give either name.
    /// </summary>
    public enum CompetitionSetupError : byte
    {
        Unknown,
        CreateCompetition,
        InvalidCompetitionSetup,
        // Names the callers use for the members above.
        CouldNotCreate = CreateCompetition,
        InvalidConfiguration = InvalidCompetitionSetup,
    }

    public interface ICompetitionSetupService
    {
        CreateSimpleCompetitionRequest Configuration { get; }
        IList<GolfCourse> SelectedGolfCourses { get; }
        CompetitionVisibility SelectedVisibility { get; set; }
        GameFormat SelectedGameFormat { get; set; }

        Task<IList<PaymentType>> GetSupportedPaymentTypes();
        Task<IList<GameFormat>> GetSupportedGameFormats();
        Task<CompetitionDetail> CreateCompetition();

        void ValidateCompetitionSetup();
        void ResetCompetitionSetup();
        void ResetCompetitionTeeMarkers();
    }
}
