/*
 * Holds one in-progress competition setup across calls: a CreateSimpleCompetitionRequest in
 * Configuration plus the chosen courses, visibility and game format. Callers edit these, then
 * CreateCompetition validates the request, copies the selections into it and sends it to the
 * competitions service. ResetCompetitionSetup, also run by the constructor, restores the defaults.
 * Because the state lives on the instance, one instance represents one setup, and later calls see
 * every earlier change.
 */
using CyleRa.Compete.Services.Competitions.Interfaces;
using CyleRa.Compete.Services.Competitions.Models;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.Compete.Services.Competitions.Util;
using CyleRa.Services.Graph.Abstractions.V2.Contracts.Competition;

namespace CyleRa.Compete.Services.Competitions.Services
{
    /// <summary>
    /// Service for setting up and creating new competitions.
    /// </summary>
    public class CompetitionSetupService : ICompetitionSetupService
    {
        protected CyleRa.Compete.Services.GraphApi.Interfaces.ICompetitionsService CompetitionsService { get; }

        public CompetitionSetupService(CyleRa.Compete.Services.GraphApi.Interfaces.ICompetitionsService competitionsService)
        {
            CompetitionsService = competitionsService ?? throw new ArgumentNullException(nameof(competitionsService));
            // Running the reset here means Configuration and SelectedGolfCourses are never null
            // straight after construction.
            ResetCompetitionSetup();
        }

        public CreateSimpleCompetitionRequest Configuration { get; protected set; }
        public IList<GolfCourse> SelectedGolfCourses { get; protected set; }
        public CompetitionVisibility SelectedVisibility { get; set; }
        public GameFormat SelectedGameFormat { get; set; }

        /// <summary>
        /// Returns an already-completed task; only NoPayment and Individual are offered.
        /// </summary>
        public Task<IList<PaymentType>> GetSupportedPaymentTypes()
        {
            // Note: We currently don't allow games with team pay.
            IList<PaymentType> supportedPaymentTypes = new List<PaymentType>
            {
                PaymentType.NoPayment,
                PaymentType.Individual,
            };

            return Task.FromResult(supportedPaymentTypes);
        }

        public Task<IList<GameFormat>> GetSupportedGameFormats()
        {
            // Note: We currently don't allow 4-ball games.
            IList<GameFormat> supportedGameFormats = new List<GameFormat>
            {
                GameFormat.Individual,
                GameFormat.Stableford,
            };

            return Task.FromResult(supportedGameFormats);
        }

        public async Task<CompetitionDetail> CreateCompetition()
        {
            // Validation runs outside the try block, so an invalid setup surfaces as
            // InvalidConfiguration rather than being wrapped as CouldNotCreate.
            ValidateCompetitionSetup();

            try
            {
                // Mutates Configuration just before sending it, and those changes (course,
                // country, join code, scoring) remain on it afterwards. Any exception here or from
                // the service becomes CouldNotCreate with the cause as the inner exception.
                WillCreateCompetition();
                var createdCompetition = await CompetitionsService.CreateCompetitionAsync(Configuration);
                return createdCompetition;
            }
            catch (Exception ex)
            {
                throw new CompetitionSetupException(CompetitionSetupError.CouldNotCreate, ex);
            }
        }

        public void ValidateCompetitionSetup()
        {
            if (IsCompetitionSetupValid() == false)
            {
                throw new CompetitionSetupException(CompetitionSetupError.InvalidConfiguration);
            }
        }

        public void ResetCompetitionSetup()
        {
            Configuration = GetDefaultConfiguration();
            SelectedGolfCourses = new List<GolfCourse>();
            SelectedVisibility = CompetitionVisibility.Public;
            SelectedGameFormat = GameFormat.Individual;
        }

        public void ResetCompetitionTeeMarkers()
        {
            // Once cleared, validation fails while GolfCourseId is set, until both markers are
            // given again.
            Configuration.FemaleTeeMarker = null;
            Configuration.MaleTeeMarker = null;
        }

        /// <summary>
        /// Counts failed checks, though only whether the count is zero matters. The checks are: a
        /// non-empty title, a capacity within the inclusive default bounds, a start before the end,
        /// both tee markers when a course id is set, a positive fee for any paid type, and a
        /// handicap percentage from 0 to 100. GolfCourseId is copied from SelectedGolfCourses only
        /// after validation, so the tee marker check applies only if GolfCourseId is already on
        /// Configuration.
        /// </summary>
        protected virtual bool IsCompetitionSetupValid()
        {
            if (Configuration == null) { return false; }

            var fieldsInvalid = 0;
            if (string.IsNullOrEmpty(Configuration.Title))
            {
                fieldsInvalid++;
            }

            if (Configuration.Capacity < CompetitionDefaults.MinimumGolferCapacity ||
                Configuration.Capacity > CompetitionDefaults.MaximumGolferCapacity)
            {
                fieldsInvalid++;
            }

            // Equal start and end times count as invalid.
            if (Configuration.StartDateTimeUtc >= Configuration.EndDateTimeUtc)
            {
                fieldsInvalid++;
            }

            if (Configuration.GolfCourseId.HasValue)
            {
                if (string.IsNullOrEmpty(Configuration.MaleTeeMarker))
                {
                    fieldsInvalid++;
                }

                if (string.IsNullOrEmpty(Configuration.FemaleTeeMarker))
                {
                    fieldsInvalid++;
                }
            }

            if (Configuration.PaymentType != PaymentType.NoPayment)
            {
                // For example, Individual payment with a fee of 0 fails this check.
                if (Configuration.EntryFee <= (decimal)0)
                {
                    fieldsInvalid++;
                }
            }

            if (Configuration.HandicapPercentage < 0 || Configuration.HandicapPercentage > 100)
            {
                fieldsInvalid++;
            }

            return fieldsInvalid == 0;
        }

        protected CreateSimpleCompetitionRequest GetDefaultConfiguration()
        {
            // Start is the moment of reset and end is CompetitionSpanHours later. The cutoff
            // defaults are narrowed to short.
            return new CreateSimpleCompetitionRequest
            {
                Searchability = CompetitionSearchability.Searchable,
                StartDateTimeUtc = DateTime.UtcNow,
                EndDateTimeUtc = DateTime.UtcNow.AddHours(CompetitionDefaults.CompetitionSpanHours),
                PaymentType = PaymentType.NoPayment,
                AllowNonAdminInvites = true,
                StablefordScoring = false,
                HandicapPercentage = 100,
                EntryCutoffMinutes = (short)CompetitionDefaults.EntryCutoffMinutes,
                SubmissionCutoffMinutes = (short)CompetitionDefaults.SubmitCutoffMinutes,
                Rules = "—",
                Prizes = "—",
            };
        }

        protected virtual void WillCreateCompetition()
        {
            // Only the first selected course is used; any others are ignored.
            var courseId = SelectedGolfCourses?.FirstOrDefault()?.CourseId;
            if (courseId.HasValue)
            {
                Configuration.GolfCourseId = courseId;
            }
            else
            {
                // With no course selected, GolfCourseId is left as it was and the host country is
                // taken from the current machine region.
                Configuration.HostCountry = System.Globalization.RegionInfo.CurrentRegion.TwoLetterISORegionName;
            }

            // Visibility values other than Public and Private leave searchability and the join
            // code unchanged.
            switch (SelectedVisibility)
            {
                case CompetitionVisibility.Public:
                    Configuration.Searchability = CompetitionSearchability.Searchable;
                    Configuration.JoinCode = null;
                    break;
                case CompetitionVisibility.Private:
                    Configuration.Searchability = CompetitionSearchability.Unsearchable;
                    // A fresh join code is generated on every call, so retrying a private creation
                    // produces a different code.
                    Configuration.JoinCode = (new JoinCodeGenerator()).GenerateJoinCode();
                    break;
            }

            // Only Stableford turns on Stableford scoring; every other format turns it off.
            switch (SelectedGameFormat)
            {
                case GameFormat.Stableford:
                    Configuration.StablefordScoring = true;
                    break;
                default:
                    Configuration.StablefordScoring = false;
                    break;
            }
        }
    }
}
