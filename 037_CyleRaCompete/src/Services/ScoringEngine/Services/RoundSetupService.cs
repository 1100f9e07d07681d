/*
 * Holds the choices for a golf round being set up as settable properties: competition, course, tee
 * marker, handicap percentage, guests and side games. It turns them into one integer token, checks
 * the course, marker and percentage, and can clear everything. Callers set the properties, then
 * compare tokens from GetRoundSetupToken to detect changes, or call ValidateRoundSetup before use.
 */
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Services.ScoringEngine.Interfaces;
using CyleRa.Compete.Services.ScoringEngine.Models;
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.SideGame;
using System;
using System.Collections.Generic;

namespace CyleRa.Compete.Services.ScoringEngine.Services
{
    public class RoundSetupService : IRoundSetupService
    {
        protected IPlayerRoundsService RoundsService { get; }

        public RoundSetupService(IPlayerRoundsService roundsService)
        {
            RoundsService = roundsService ?? throw new ArgumentNullException(nameof(roundsService));
        }

        public CompetitionDetail SelectedCompetition { get; set; }
        public GolfCourse SelectedGolfCourse { get; set; }
        public TeeMarker SelectedMarker { get; set; }
        public int HandicapPercentage { get; set; }
        public IList<CustomerBase> GuestGolfers { get; set; }
        public IList<SideGameTemplateVariantSummary> SideGameTemplates { get; set; }
        public IList<SideGameTemplateVariantItem> SideGameTemplateItems { get; set; }
        public IList<ChallengeConfigurationBase> SideGameChallenges { get; set; }
        public virtual int GetRoundSetupToken()
        {
            HashCode hashCode = new HashCode();
            hashCode.Add(SelectedCompetition);
            hashCode.Add(SelectedGolfCourse);
            hashCode.Add(SelectedMarker);
            hashCode.Add(HandicapPercentage);
            // A null list makes the comparison against a null Count false, so the loop is skipped.
            // A null list and an empty one therefore contribute the same. Only IDs are added, in
            // list order, so reordering guests changes the token.
            for (int i = 0; i < GuestGolfers?.Count; i++)
            {
                hashCode.Add(GuestGolfers[i].CustomerId);
            }
            for (int i = 0; i < SideGameTemplates?.Count; i++)
            {
                hashCode.Add(SideGameTemplates[i].SideGameTemplateVariantId);
            }
            for (int i = 0; i < SideGameChallenges?.Count; i++)
            {
                // The variant ID and title are first combined into one int, so each challenge
                // enters the token as a single value.
                int serializedToken = HashCode.Combine(SideGameChallenges[i].SideGameTemplateVariantId, SideGameChallenges[i].ChallengeTitle);
                hashCode.Add(serializedToken);
            }
            // HashCode uses a per-process random seed, so tokens are only comparable within the
            // same process run.
            return hashCode.ToHashCode();
        }

        public virtual void ValidateRoundSetup()
        {
            if (!IsRoundSetupValid())
            {
                // The error is always Unknown; callers cannot tell which check failed.
                throw new RoundSetupException(RoundSetupError.Unknown);
            }
        }

        public virtual void ResetRoundSetup()
        {
            SelectedCompetition = null;
            SelectedGolfCourse = null;
            SelectedMarker = null;
            // This resets the percentage to 0, which passes the range check in IsRoundSetupValid.
            HandicapPercentage = default;
            GuestGolfers = null;
            SideGameTemplates = null;
            SideGameTemplateItems = null;
            SideGameChallenges = null;
        }

        protected virtual bool IsRoundSetupValid()
        {
            var invalidCount = 0;

            if (SelectedGolfCourse == null)
            {
                invalidCount++;
            }

            if (SelectedMarker == null)
            {
                invalidCount++;
            }

            // The range is inclusive. For example, 100 passes and 101 fails. SelectedCompetition
            // is not checked, so a null competition still validates.
            if (HandicapPercentage < 0 || HandicapPercentage > 100)
            {
                invalidCount++;
            }

            return invalidCount == default(int);
        }
    }
}
