/*
 * Builds a combined view of one competition and works out which actions a given customer may take
 * on it. The lookups by id or by search code use the base class to load the competition, throw if
 * nothing is found, and then hand off to the overload that takes an already loaded competition.
 * That overload picks the default round, division and course. It then runs up to four independent
 * lookups in parallel: the course, the signed-in user's entry, division summaries and a batch of
 * other entries. Their results are packed into a CompetitionMetadata. GetAvailableActions reads
 * that metadata and combines permission flags for one customer.
 */
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Compete.Services.Competitions.Interfaces;
using CyleRa.Compete.Services.Competitions.Models;
using CyleRa.Compete.Services.Competitions.Util;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Services.GraphApi.Refit;
using CyleRa.Compete.Services.GraphApi.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ICyleRaModel_V2 = CyleRa.Services.Graph.Abstractions.V2.Models;

namespace CyleRa.Compete.Services.Competitions.Services
{
    public class CompetitionDetailsService : CompetitionsService, ICompetitionDetailsService
    {

        protected IGolfCoursesService CoursesService { get; }
        protected IPlayerRoundsService RoundsService { get; }
        protected ICompetitionEntriesService EntriesService { get; }
        protected ICompetitionDivisionsService DivisionsService { get; }

        public CompetitionDetailsService(
            ICompetitionsApi competitionsApi,
            IAuthenticationService authService,
            IGolfCoursesService coursesService,
            IPlayerRoundsService roundsService,
            ICompetitionEntriesService entriesService,
            ICompetitionDivisionsService divisionsService

        ) : base(competitionsApi, authService)
        {
            // Each collaborator is required, so a null argument fails when the service is built
            // rather than on first use.
            CoursesService = coursesService ?? throw new ArgumentNullException(nameof(coursesService));
            RoundsService = roundsService ?? throw new ArgumentNullException(nameof(roundsService));
            EntriesService = entriesService ?? throw new ArgumentNullException(nameof(entriesService));
            DivisionsService = divisionsService ?? throw new ArgumentNullException(nameof(divisionsService));
        }

        /// <summary>
        /// A null result from the base lookup becomes CompetitionNotFoundException here. Passing it
        /// on would make the overload throw ArgumentNullException instead.
        /// </summary>
        public async Task<CompetitionMetadata> GetCompetitionDetailsAsync(int competitionId, bool expandDivisionSummary = false, int? entriesToFetch = null)
        {
            var competition = await GetCompetitionDetailAsync(competitionId);
            if (competition == null)
            {
                throw new CompetitionNotFoundException();
            }

            return await GetCompetitionDetailsAsync(competition, expandDivisionSummary, entriesToFetch);
        }

        public async Task<CompetitionMetadata> GetCompetitionDetailsAsync(string searchCode, bool expandDivisionSummary = false, int? entriesToFetch = null)
        {
            var competition = await GetCompetitionDetailAsync(searchCode);
            if (competition == null)
            {
                throw new CompetitionNotFoundException();
            }

            return await GetCompetitionDetailsAsync(competition, expandDivisionSummary, entriesToFetch);
        }

        public async Task<CompetitionMetadata> GetCompetitionDetailsAsync(ICyleRaModel_V2.Competition.CompetitionDetail competition, bool expandDivisionSummary = false, int? entriesToFetch = null)
        {
            if (competition == null)
            {
                throw new ArgumentNullException(nameof(competition));
            }

            // A competition with no default round or no default division raises its own exception.
            // A missing default course is tolerated and only leaves GolfCourse null.
            var round = competition.GetDefaultRound()
                ?? throw new CompetitionRoundNullException();

            var division = competition.GetDefaultDivision()
                ?? throw new CompetitionDivisionNullException();

            var defaultCourse = competition.GetDefaultCourse();

            // The course is fetched only when a default course exists and its CourseId has a
            // value. Otherwise a completed task holding null stands in, so the wait below still
            // has four tasks.
            var golfCourseTask = defaultCourse?.CourseId is int id
                ? CoursesService.GetGolfCourseDetailAsync(id)
                : Task.FromResult<ICyleRaModel_V2.Scoring.GolfCourse.GolfCourseDetail>(null);

            // The authentication check is awaited before the remaining lookups start. For an
            // anonymous user, CurrentUserEntry and CurrentUserPlayerRound both end up null.
            var divisionEntryTask = await AuthService.IsAuthenticated()
                ? EntriesService.GetMyCompetitionEntryAsync(competition, division.DivisionId)
                : Task.FromResult<ICyleRaModel_V2.Competition.CompetitionDivisionEntry>(null);

            // Summaries are requested for the whole competition, and only the default division's
            // summary is kept further down.
            var divisionSummaryTask = expandDivisionSummary
                ? DivisionsService.GetDivisionScoreSummariesAsync(competition.CompetitionId)
                : Task.FromResult<IList<ICyleRaModel_V2.Competition.CompetitionDivisionScoreSummary>>(null);

            // GetValueOrDefault turns null into 0, so a null, zero or negative count skips the
            // fetch. For example, 10 asks for the default division's entries with 1 and 10 as the
            // last two arguments.
            var otherEntriesTask = (entriesToFetch.GetValueOrDefault() > 0)
                ? EntriesService.GetAllCompetitionEntriesAsync(competition.CompetitionId, division.DivisionId, 1, entriesToFetch.Value)
                : Task.FromResult<Golf.Abstractions.Paging.PagingResult<ICyleRaModel_V2.Competition.CompetitionDivisionEntry>>(null);

            // Awaiting all four tasks lets them run at once. After this line, reading Result does
            // not block. A failure in any task is rethrown here.
            await Task.WhenAll(new Task[] { golfCourseTask, divisionEntryTask, divisionSummaryTask, otherEntriesTask });

            var golfCourse = golfCourseTask.Result;
            var divisionEntry = divisionEntryTask.Result;
            // With no entry for the current user, the player round is null too.
            var divisionPlayerRound = divisionEntry?.GetDefaultPlayerRound();
            var otherEntries = otherEntriesTask.Result;
            // If no summary matches the default division, or summaries were not requested,
            // DivisionSummary stays null.
            var divisionSummary = divisionSummaryTask.Result?.FirstOrDefault(x => x.DivisionId == division.DivisionId);

            return new CompetitionMetadata
            {
                Competition = competition,
                GolfCourse = golfCourse,
                Round = round,
                Division = division,
                DivisionSummary = divisionSummary,
                CurrentUserEntry = divisionEntry,
                CurrentUserPlayerRound = divisionPlayerRound,
                OtherEntries = otherEntries?.Items
            };
        }

        /// <summary>
        /// Flags are combined with bitwise OR, so several actions can be returned together, and
        /// None means none apply. The work is synchronous and is returned as an already completed
        /// task.
        /// </summary>
        public Task<CompetitionAction> GetAvailableActions(CompetitionMetadata competitionDetails, string customerId)
        {
            if (competitionDetails == null)
            {
                throw new ArgumentNullException(nameof(competitionDetails));
            }

            if (customerId == null)
            {
                throw new ArgumentNullException(nameof(customerId));
            }

            // The permission checks below need both the competition and its division, so metadata
            // missing either is rejected as an argument error.
            if (competitionDetails.Competition == null || competitionDetails.Division == null)
            {
                throw new ArgumentException(nameof(competitionDetails));
            }

            var action = CompetitionAction.None;
            var competition = competitionDetails.Competition;

            // Join, Leave, Close, StartRound and ResumeRound are decided on the whole metadata,
            // which also carries the user's entry and player round. Edit, RemoveEntry, Cancel and
            // Share look only at the competition.
            if (competitionDetails.IsJoinableBy(customerId))
            {
                action |= CompetitionAction.Join;
            }

            if (competitionDetails.IsLeaveableBy(customerId))
            {
                action |= CompetitionAction.Leave;
            }

            if (competition.IsEditableBy(customerId))
            {
                action |= CompetitionAction.Edit;
            }

            if (competition.IsEntryRevokableBy(customerId))
            {
                action |= CompetitionAction.RemoveEntry;
            }

            if (competition.IsCancelableBy(customerId))
            {
                action |= CompetitionAction.Cancel;
            }

            if (competitionDetails.IsCloseableBy(customerId))
            {
                action |= CompetitionAction.Close;
            }

            if (competition.IsShareableBy(customerId))
            {
                action |= CompetitionAction.Share;
            }

            if (competitionDetails.CanStartRound(customerId))
            {
                action |= CompetitionAction.StartRound;
            }

            if (competitionDetails.CanResumeRound(customerId))
            {
                action |= CompetitionAction.ResumeRound;
            }

            return Task.FromResult(action);
        }
    }
}
