using System;
using System.Collections.Generic;
using System.Linq;
using CyleRa.Compete.Services.Competitions.Models;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;

namespace CyleRa.Compete.Services.Competitions.Util
{
    /// <summary>
    /// Per-user rules over CompetitionMetadata, which pairs a competition with the current user's
    /// entry and round. The rule methods throw ArgumentException when the metadata or its
    /// Competition is null.
    /// </summary>
    public static class CompetitionMetadataExtensions
    {

        /// <summary>
        /// Determines if a competition has at least one entry regardless of status (active, withdrawn or disqualified).
        /// </summary>
        /// <param name="competitionDetails">Competition Metadata</param>
        /// <returns></returns>
        public static bool HasDivisionEntry(this CompetitionMetadata competitionDetails) => competitionDetails?.CurrentUserEntry != null;

        /// <summary>
        /// Determines if a competition has at least one entry that is active.
        /// </summary>
        /// <param name="competitionDetails">Competition Metadata</param>
        /// <returns></returns>
        public static bool HasValidDivisionEntry(this CompetitionMetadata competitionDetails)
        {
            // Active means the entry is present and neither withdrawn nor disqualified.
            // HasDivisionEntry counts any entry.
            return competitionDetails?.CurrentUserEntry != null && !competitionDetails.CurrentUserEntry.IsWithdrawn && !competitionDetails.CurrentUserEntry.IsDisqualified;
        }

        /// <summary>
        /// Determines if a player round has been finalized (submitted).
        /// </summary>
        /// <param name="competitionDetails">Competition Metadata</param>
        /// <returns></returns>
        public static bool IsPlayerRoundFinalized(this CompetitionMetadata competitionDetails) => competitionDetails?.CurrentUserPlayerRound?.PlayerRoundFinalized ?? false;

        /// <summary>
        /// Retrieves the status of the current user's round for a competition
        /// </summary>
        /// <param name="competitionDetails">Competition Metadata</param>
        /// <returns></returns>
        public static CompetitionDivisionEntryPlayerRoundStatus GetPlayerRoundScorecardStatus(this CompetitionMetadata competitionDetails)
        {
            CompetitionDivisionEntryPlayerRoundStatus? status = competitionDetails?.CurrentUserPlayerRound?.ScorecardStatus;
            // A missing metadata, round or status reads as Ready, so a user with no round yet can
            // start one.
            return status.HasValue ? status.GetValueOrDefault() : CompetitionDivisionEntryPlayerRoundStatus.Ready;
        }

        /// <summary>
        /// Checks if a competition is joinable by a customer.
        /// </summary>
        /// <param name="competitionDetails">Competition Metadata</param>
        /// <returns></returns>
        public static bool IsJoinableBy(this CompetitionMetadata competitionDetails, string customerId)
        {
            if (competitionDetails?.Competition == null)
            {
                throw new ArgumentException(nameof(competitionDetails));
            }

            bool hasDivisionEntry = competitionDetails.HasDivisionEntry();
            // Any existing entry, including a withdrawn or disqualified one, blocks joining again.
            return competitionDetails.IsValidUser(customerId) && !hasDivisionEntry && competitionDetails.Competition.IsAcceptingEntries();
        }

        /// <summary>
        /// Checks if a competition is leaveable by a customer.
        /// </summary>
        /// <param name="competitionDetails">Competition Metadata</param>
        /// <returns></returns>
        public static bool IsLeaveableBy(this CompetitionMetadata competitionDetails, string customerId)
        {
            if (competitionDetails?.Competition == null)
            {
                throw new ArgumentException(nameof(competitionDetails));
            }

            bool hasDivisionEntry = competitionDetails.HasDivisionEntry();

            if (competitionDetails.IsValidUser(customerId) && hasDivisionEntry)
            {

                CompetitionDivisionEntry divisionEntry = competitionDetails.CurrentUserEntry;
                bool isActiveEntry = !divisionEntry.IsWithdrawn && !divisionEntry.IsDisqualified;
                // HasEnded is used here, so an active entry may be left until the competition end
                // time.
                bool isPastEntryCutoff = competitionDetails.Competition.HasEnded();

                return isActiveEntry && !isPastEntryCutoff;
            }

            return false;
        }

        /// <summary>
        /// Checks if a competition is closeable by a customer.
        /// </summary>
        /// <param name="competitionDetails">Competition Metadata</param>
        /// <returns></returns>
        public static bool IsCloseableBy(this CompetitionMetadata competitionDetails, string customerId)
        {
            if (competitionDetails?.Competition == null)
            {
                throw new ArgumentException(nameof(competitionDetails));
            }

            // The summary overload already requires the creator and Open status, and this variable
            // holds that full result.
            bool isCreatedByCustomer = competitionDetails.Competition.IsCloseableBy(customerId);

            if (isCreatedByCustomer)
            {
                DateTime submitCutoff = competitionDetails.Competition.GetSubmissionCutoffTime();

                // Inclusive, so closing is allowed from the exact cutoff instant, or earlier once
                // scoring is complete.
                bool isSubmissionCutoffElapsed = submitCutoff <= DateTime.Now;

                return isSubmissionCutoffElapsed || competitionDetails.IsScoringComplete();
            }

            return false;
        }

        /// <summary>
        /// Determines if scoring is complete for a competition where all score is coming from the scorecard (no manual scores).
        /// In this case, the count of finalized (submitted) player rounds is compared to the number currently active in the division (not withdrawn 
        /// or disqualified). If the counts are equal and no scorecards are still in progress, scoring is considered complete.
        /// </summary>
        /// <param name="competitionDetails">Competition Metadata</param>
        /// <returns></returns>
        public static bool IsScoringComplete(this CompetitionMetadata competitionDetails)
        {
            // The -1 starting values keep the equality from passing when no status counts exist,
            // even with zero active entries. For example, 5 entries with 1 withdrawn gives 4
            // active, and 4 finalized with no in-progress or ready rounds counts as complete.
            int finalizedCount = -1;
            int inProgressCount = -1;
            int readyCount = -1;
            // Active entries come from Division while the status counts come from DivisionSummary,
            // so both must be present for a true result.
            int activeEntries = competitionDetails?.Division?.ActiveEntries ?? 0;
            
            if (competitionDetails?.DivisionSummary?.StatusCounts != null)
            {
                finalizedCount = competitionDetails.DivisionSummary.StatusCounts[CompetitionDivisionEntryPlayerRoundStatus.Finalized];
                inProgressCount = competitionDetails.DivisionSummary.StatusCounts[CompetitionDivisionEntryPlayerRoundStatus.InProgress];
                readyCount = competitionDetails.DivisionSummary.StatusCounts[CompetitionDivisionEntryPlayerRoundStatus.Ready];
            }

            // all rounds active in the division have been finalized and no rounds are inprogress or ready
            return activeEntries == finalizedCount && finalizedCount > 0 && inProgressCount == 0 && readyCount == 0;
        }

        /// <summary>
        /// Determines if the current user is playing a round for the competition.
        /// </summary>
        /// <param name="competitionDetails">Competition Metadata</param>
        /// <returns></returns>
        public static bool IsPlayingRound(this CompetitionMetadata competitionDetails, string customerId)
        {
            if (competitionDetails?.Competition == null)
            {
                throw new ArgumentException(nameof(competitionDetails));
            }

            if (competitionDetails.IsValidUser(customerId))
            {
                // Only InProgress counts. Ready, which also covers having no round, and Finalized
                // both return false, and no active entry is required.
                bool isActiveRound = competitionDetails.GetPlayerRoundScorecardStatus() == CompetitionDivisionEntryPlayerRoundStatus.InProgress;

                return isActiveRound;
            }

            return false;
        }

        /// <summary>
        /// Determines if a player is able to start playing a round of the competition.
        /// </summary>
        /// <param name="competitionDetails">Competition Metadata</param>
        /// <returns></returns>
        public static bool CanStartRound(this CompetitionMetadata competitionDetails, string customerId)
        {
            if (competitionDetails?.Competition == null)
            {
                throw new ArgumentException(nameof(competitionDetails));
            }

            bool hasDivisionEntry = competitionDetails.HasValidDivisionEntry();

            if (competitionDetails.IsValidUser(customerId) && hasDivisionEntry)
            {
                bool inProgress = competitionDetails.Competition.InProgress();
                // Ready also covers having no round record at all, so a fresh active entrant can
                // start.
                bool isAvailableRound = competitionDetails.GetPlayerRoundScorecardStatus() == CompetitionDivisionEntryPlayerRoundStatus.Ready;

                return inProgress && isAvailableRound;
            }

            return false;
        }

        /// <summary>
        /// Determines if a player is able to resume playing a round of the competition.
        /// </summary>
        /// <param name="competitionDetails">Competition Metadata</param>
        /// <returns></returns>
        public static bool CanResumeRound(this CompetitionMetadata competitionDetails, string customerId)
        {
            if (competitionDetails?.Competition == null)
            {
                throw new ArgumentException(nameof(competitionDetails));
            }

            bool hasDivisionEntry = competitionDetails.HasValidDivisionEntry();

            if (competitionDetails.IsValidUser(customerId) && hasDivisionEntry)
            {
                bool inProgress = competitionDetails.Competition.InProgress();
                // Any status other than Ready counts here, including Finalized. The finalized flag
                // below excludes rounds that were already submitted.
                bool isActiveRound = competitionDetails.GetPlayerRoundScorecardStatus() != CompetitionDivisionEntryPlayerRoundStatus.Ready; 
                bool isFinalized = competitionDetails.IsPlayerRoundFinalized();

                return inProgress && isActiveRound && !isFinalized;
            }

            return false;
        }

        /// <summary>
        /// Checks that the current user is in a valid state to perform actions on Competition Metadata.
        /// </summary>
        /// <param name="competitionDetails">Competition Metadata</param>
        /// <exception cref="ArgumentNullException">Thrown when competition metadata is null</exception>
        private static bool IsValidUser(this CompetitionMetadata competitionDetails, string customerId)
        {
            if (competitionDetails == null)
            {
                throw new ArgumentNullException(nameof(competitionDetails));
            }

            // Passes for a non-empty id with no entry loaded, or when the entry belongs to that
            // id, compared case-insensitively. A null or empty id always fails.
            bool hasDivisionEntry = competitionDetails.HasDivisionEntry();
            CompetitionDivisionEntry divisionEntry = competitionDetails.CurrentUserEntry;

            // Provided customer is logged in and the competition does not have a division entry for the current user.
            // Provided customer is logged in and the competition has a division entry for the customer
            return (!string.IsNullOrEmpty(customerId) && !hasDivisionEntry) || (!string.IsNullOrEmpty(customerId) && string.Equals(customerId, divisionEntry?.GetCustomerId(), StringComparison.OrdinalIgnoreCase));
        }
    }
}
