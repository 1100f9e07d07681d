using System;
using System.Collections.Generic;
using System.Linq;
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;

namespace CyleRa.Compete.Services.Competitions.Util
{
    /// <summary>
    /// Rule helpers over competition summaries and details. Each time check converts stored UTC
    /// values to local time and reads DateTime.Now separately, so two checks in one method can see
    /// slightly different instants.
    /// </summary>
    public static class CompetitionExtensions
    {
        /// <summary>
        /// Handicap counts as enabled only for a percentage above zero, so zero or a negative value
        /// means off.
        /// </summary>
        public static bool IsHandicapEnabled(this CompetitionSummary competition)
        {
            if (competition == null)
            {
                throw new ArgumentNullException(nameof(competition));
            }

            return competition.HandicapPercentage > 0;
        }

        /// <summary>
        /// Determines if a competition is open (not cancelled or closed)
        /// </summary>
        /// <param name="competition">Competition</param>
        /// <returns></returns>
        public static bool IsOpen(this CompetitionSummary competition)
        {
            if (competition == null)
            {
                throw new ArgumentNullException(nameof(competition));
            }

            // Only the Open status counts, so any other status value makes the competition not
            // open.
            return competition.CompetitionStatus == CompetitionStatus.Open;
        }

        /// <summary>
        /// Determines if a competition is still open for submissions
        /// </summary>
        /// <param name="competition">Competition</param>
        /// <returns></returns>
        public static bool InProgress(this CompetitionSummary competition)
        {
            if (competition == null)
            {
                throw new ArgumentNullException(nameof(competition));
            }

            // Both bounds are inclusive. The submission cutoff instant itself still counts as in
            // progress, and HasStarted is already true at the exact start instant.
            bool isNotPastSubmissionCutoff = competition.GetSubmissionCutoffTime() >= DateTime.Now;
            bool hasStarted = competition.HasStarted() && isNotPastSubmissionCutoff;

            // Requires started, not past the submission cutoff, and Open status. The end time
            // itself is not checked here.
            return hasStarted && competition.IsOpen();
        }

        /// <summary>
        /// Retrieves the competition start time in local time
        /// </summary>
        /// <param name="competition">Competition</param>
        /// <returns></returns>
        public static DateTime GetStartTime(this CompetitionSummary competition)
        {
            if (competition == null)
            {
                throw new ArgumentNullException(nameof(competition));
            }

            // ToLocalTime treats an Unspecified Kind as UTC and returns a Local Kind unchanged, so
            // these stored values must really hold UTC. The other Get*Time methods behave the same
            // way.
            return competition.StartTimeUtc.ToLocalTime();
        }

        /// <summary>
        /// Retrieves the competition end time in local time
        /// </summary>
        /// <param name="competition">Competition</param>
        /// <returns></returns>
        public static DateTime GetEndTime(this CompetitionSummary competition)
        {
            if (competition == null)
            {
                throw new ArgumentNullException(nameof(competition));
            }

            return competition.EndTimeUtc.ToLocalTime();
        }

        /// <summary>
        /// Retrieves the competition entry cutoff in local time
        /// </summary>
        /// <param name="competition">Competition</param>
        /// <returns></returns>
        public static DateTime GetEntryCutoffTime(this CompetitionSummary competition)
        {
            if (competition == null)
            {
                throw new ArgumentNullException(nameof(competition));
            }

            // The computed cutoff is read as stored, and EntryCutoffMinutes is not applied here.
            return competition.EntryCutoffComputedUtc.ToLocalTime();
        }

        /// <summary>
        /// Retrieves the competition score submission cutoff in local time
        /// </summary>
        /// <param name="competition">Competition</param>
        /// <returns></returns>
        public static DateTime GetSubmissionCutoffTime(this CompetitionSummary competition)
        {
            if (competition == null)
            {
                throw new ArgumentNullException(nameof(competition));
            }

            return competition.ScoreCardSubmissionCutoffComputedUtc.ToLocalTime();
        }

        /// <summary>
        /// Determines if a competition has started
        /// </summary>
        /// <param name="competition">Competition</param>
        /// <returns></returns>
        public static bool HasStarted(this CompetitionSummary competition)
        {
            if (competition == null)
            {
                throw new ArgumentNullException(nameof(competition));
            }

            // Inclusive, so a competition counts as started at its exact start instant.
            return competition.GetStartTime() <= DateTime.Now;
        }

        /// <summary>
        /// Determines if a competition has a ended
        /// </summary>
        /// <param name="competition">Competition</param>
        /// <returns></returns>
        public static bool HasEnded(this CompetitionSummary competition)
        {
            if (competition == null)
            {
                throw new ArgumentNullException(nameof(competition));
            }

            // Inclusive, so a competition has ended at its exact end instant. This agrees with the
            // strict "Now < end" checks elsewhere at that boundary.
            return competition.GetEndTime() <= DateTime.Now;
        }

        /// <summary>
        /// Determines if a competition is still accepting entries I.E. Open, has not ended or is at capacity
        /// </summary>
        /// <param name="competition">Competition</param>
        /// <returns></returns>
        public static bool IsAcceptingEntries(this CompetitionDetail competition)
        {
            if (competition == null)
            {
                throw new ArgumentNullException(nameof(competition));
            }

            DateTime entryCutoff = competition.GetEntryCutoffTime();
            // Strict, so entries close at the exact cutoff instant. For example, with a stored
            // cutoff of 09:00, a join at 09:00:00 is refused.
            bool isNotPastEntryCutoff = DateTime.Now < entryCutoff;
            bool hasNotEnded = !competition.HasEnded();
            bool isOpen = competition.IsOpen();
            // A null or empty Divisions list counts as not at capacity. Acceptance then rests on
            // time and status alone.
            bool isAtCapacity = competition?.GetDefaultDivision()?.IsAtCapacity() ?? false;

            // All four must hold: before the entry cutoff, not ended, Open, and the default
            // division not full.
            return isNotPastEntryCutoff && hasNotEnded && isOpen && !isAtCapacity;
        }

        /// <summary>
        /// Determines if a competition is still accepting submissions I.E. Open and within the submit cutoff time
        /// </summary>
        /// <param name="competition">Competition</param>
        /// <returns></returns>
        public static bool IsAcceptingSubmissions(this CompetitionDetail competition)
        {
            if (competition == null)
            {
                throw new ArgumentNullException(nameof(competition));
            }

            DateTime submitCutoff = competition.GetSubmissionCutoffTime();
            // Strict, so submissions close at the cutoff instant, whereas InProgress still counts
            // that instant.
            bool isNotPastSubmitCutoff = DateTime.Now < submitCutoff;
            bool isOpen = competition.IsOpen();

            return isOpen && isNotPastSubmitCutoff;
        }

        /// <summary>
        /// Checks if the competition was created by a specified customer
        /// </summary>
        /// <param name="competition">Competition</param>
        /// <param name="customerId">Customer Id</param>
        /// <returns></returns>
        public static bool IsCreatedBy(this CompetitionSummary competition, string customerId) => string.Equals(competition?.CreatedByCustomerId.ToString(), customerId, StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// Checks if a competition is cancel-able by a customer. Competition is closed or not
        /// </summary>
        /// <param name="competition">Competition</param>
        /// <param name="customerId">Customer Id</param>
        /// <returns></returns>
        public static bool IsCancelableBy(this CompetitionSummary competition, string customerId)
        {
            if (competition == null)
            {
                throw new ArgumentNullException(nameof(competition));
            }

            // Only the creator qualifies. IsCreatedBy compares the Guid's string form
            // case-insensitively, so an upper-case id matches. An id written with braces or
            // without hyphens does not.
            if (competition.IsCreatedBy(customerId))
            {
                bool isOpen = competition.IsOpen();
                // Strict, so cancelling is refused from the exact end instant on. This is the same
                // rule IsEditableBy applies.
                bool isNotPastEndTime = DateTime.Now < competition.GetEndTime();

                return isOpen && isNotPastEndTime;
            }

            return false;
        }

        /// <summary>
        /// Checks if a competition is closeable by a customer. Competition is Open or not
        /// </summary>
        /// <param name="competition">Competition</param>
        /// <param name="customerId">Customer Id</param>
        /// <returns></returns>
        public static bool IsCloseableBy(this CompetitionSummary competition, string customerId)
        {
            if (competition == null)
            {
                throw new ArgumentNullException(nameof(competition));
            }

            if (competition.IsCreatedBy(customerId))
            {
                // Closing needs only the creator and Open status, with no time limit, so an ended
                // competition that is still Open can be closed.
                return competition.IsOpen();
            }

            return false;
        }

        /// <summary>
        /// Checks if a competition is editable I.E. repeat the creation workflow
        /// </summary>
        /// <param name="competition">Competition</param>
        /// <param name="customerId">Customer Id</param>
        /// <returns></returns>
        public static bool IsEditableBy(this CompetitionSummary competition, string customerId)
        {
            if (competition == null)
            {
                throw new ArgumentNullException(nameof(competition));
            }

            if (competition.IsCreatedBy(customerId))
            {
                bool isOpen = competition.IsOpen();
                bool isNotPastEndTime = DateTime.Now < competition.GetEndTime();

                return isOpen && isNotPastEndTime;
            }

            return false;
        }

        /// <summary>
        /// Checks if a competition is revokable I.E. Competition creator can be removed from competition
        /// </summary>
        /// <param name="competition">Competition</param>
        /// <param name="customerId">Customer Id</param>
        /// <returns></returns>
        public static bool IsEntryRevokableBy(this CompetitionSummary competition, string customerId)
        {
            if (competition == null)
            {
                throw new ArgumentNullException(nameof(competition));
            }

            if (competition.IsCreatedBy(customerId))
            {
                // Status is not checked here. The creator's entry stays revokable until the end
                // time even when the competition is no longer Open.
                bool isNotPastEndTime = DateTime.Now < competition.GetEndTime();

                return isNotPastEndTime;
            }

            return false;
        }

        /// <summary>
        /// Checks if a competition is shareable I.E. can be shared to players or facebook
        /// </summary>
        /// <param name="competition">Competition</param>
        /// <param name="customerId">Customer Id</param>
        /// <returns></returns>
        public static bool IsShareableBy(this CompetitionDetail competition, string customerId)
        {
            if (competition == null)
            {
                throw new ArgumentNullException(nameof(competition));
            }

            // Sharing always requires accepting entries. Invite-only also needs the creator or
            // AllowNonAdminInvites, and Facebook or any other visibility is never shareable here.
            bool isAcceptingEntries = competition.IsAcceptingEntries();
            return competition.CompetitionVisibility switch {
                CompetitionVisibility.Public => isAcceptingEntries,
                CompetitionVisibility.Inviteonly => isAcceptingEntries && (competition.IsCreatedBy(customerId) || competition.AllowNonAdminInvites),
                CompetitionVisibility.Facebook => false,
                _ => false,
            };
        }

        /// <summary>
        /// Returns competition owner customer profile
        /// </summary>
        /// <param name="competition"></param>
        /// <returns></returns>
        public static CustomerBase GetOwnerProfile(this CompetitionSummary competition)
        {
            // A null competition gives a null result instead of throwing. No matching profile in
            // CustomerProfiles also returns null.
            Guid mainCustomerId = competition?.CreatedByCustomerId ?? Guid.Empty;
            var mainProfile = competition?.CustomerProfiles?.Where(x => x.CustomerId.Equals(mainCustomerId))?.FirstOrDefault();

            return mainProfile;
        }

        /// <summary>
        /// Retrieves a competition notes value based on a note type
        /// </summary>
        /// <param name="competition">Competition</param>
        /// <param name="noteType">Competition Notes</param>
        /// <returns></returns>
        public static string GetNotesValue(this CompetitionSummary competition, CompetitionNoteType noteType)
        {
            if (competition == null)
            {
                throw new ArgumentNullException(nameof(competition));
            }

            // A null notes map and a missing key both return null.
            if (competition.CompetitionNotes != null && competition.CompetitionNotes.TryGetValue(noteType, out string noteValue))
            {
                return noteValue;
            }

            return null;
        }

        /// <summary>
        /// Retrieves the first competition course in the list.
        /// </summary>
        /// <param name="competition">Competition</param>
        /// <returns></returns>
        public static CompetitionCourse GetDefaultCourse(this CompetitionSummary competition)
        {
            // Unlike the rule methods, the default accessors return null on null input instead of
            // throwing.
            if (competition == null)
            {
                return null;
            }

            List<CompetitionCourse> courses = competition.Courses;

            if (courses == null)
            {
                return null;
            }

            // Takes the first item in list order, and an empty list returns null.
            return courses.FirstOrDefault();
        }

        /// <summary>
        /// Retrieves the first competition round in the list. Right now only one round per competition
        /// is supported.
        /// </summary>
        /// <param name="competition">Competition</param>
        /// <returns></returns>
        public static CompetitionRound GetDefaultRound(this CompetitionDetail competition)
        {
            if (competition == null)
            {
                return null;
            }

            List<CompetitionRound> rounds = competition.Rounds;

            if (rounds == null)
            {
                return null;
            }

            return rounds.FirstOrDefault();
        }

        /// <summary>
        /// Retrieves the first competition division in the list. Right now only one division per competition
        /// is supported.
        /// </summary>
        /// <param name="competition">Competition</param>
        /// <returns></returns>
        public static CompetitionDivisionSummary GetDefaultDivision(this CompetitionDetail competition)
        {
            if (competition == null)
            {
                return null;
            }

            List<CompetitionDivisionSummary> divisions = competition.Divisions;

            if (divisions == null)
            {
                return null;
            }

            // A null result here is what IsAcceptingEntries treats as not at capacity.
            return divisions.FirstOrDefault();
        }
    }
}
