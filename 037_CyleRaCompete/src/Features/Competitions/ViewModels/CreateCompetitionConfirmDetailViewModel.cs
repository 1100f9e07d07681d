/*
 * Builds the review screen shown before a competition is created, then creates it. Load reads the
 * configuration, the selected course, the visibility and the game format from the setup service,
 * turns them into an ordered list of confirmation rows, and passes that list to the view manager
 * on the UI thread. SaveCompetition asks the same service to create the competition on a
 * background task, resets the setup, opens the new competition and reports it to analytics.
 * Failures go to HandleError, which turns setup errors into alerts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using System.Threading.Tasks;
using CyleRa.Compete.Alerts.Models;
using CyleRa.Compete.Base.ViewModels;
using CyleRa.Compete.Competitions.Util;
using CyleRa.Compete.Features.Competitions.ViewModels;
using CyleRa.Compete.Services.Analytics.Util;
using CyleRa.Compete.Services.Competitions.Interfaces;
using CyleRa.Compete.Services.CoursePlay.Util;
using CyleRa.Compete.Services.GraphApi.Util;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Services.Graph.Abstractions.V2.Contracts.Competition;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;
using CyleRa.Social.Services;

namespace CyleRa.Compete.Features.Competitions.ViewModels
{
	public class CreateCompetitionConfirmDetailViewModel : BaseViewModel
	{
		protected ICreateCompetitionConfirmDetailViewManager ViewManager { get; set; }

		protected ICompetitionSetupService CompetitionSetupService { get; set; }

		protected IAuthenticationService AuthenticationService { get; set; }

		protected ISocialProfileService SocialProfileService { get; set; }

		public CreateCompetitionConfirmDetailViewModel(ICreateCompetitionConfirmDetailViewManager viewManager, ICompetitionSetupService competitionSetupService, IAuthenticationService authenticationService, ISocialProfileService socialProfileService) : base(viewManager)
		{
			ViewManager = viewManager ?? throw new ArgumentNullException(nameof(ViewManager));
			CompetitionSetupService = competitionSetupService ?? throw new ArgumentNullException(nameof(CompetitionSetupService));
			AuthenticationService = authenticationService ?? throw new ArgumentNullException(nameof(AuthenticationService));
			SocialProfileService = socialProfileService ?? throw new ArgumentNullException(nameof(SocialProfileService));
		}

		public void Initialize()
		{
		}

		/// <summary>
		/// The list order is the display order: header, dates, title, optional course, type,
		/// spacer, details heading, players, fee, format and optional notes.
		/// </summary>
		public void Load()
		{
			IsBusy(true);

			var configuration = CompetitionSetupService.Configuration;

			// Only the first selected course is shown. If there is none, the header falls back to
			// the default image and the course row is skipped.
			var golfCourse = CompetitionSetupService.SelectedGolfCourses?.FirstOrDefault();

			var baseCompeDetailItems = new List<BaseCompConfirmDetailItem>();

			//Header
			baseCompeDetailItems.Add(new CompConfirmHeaderImageItem
			{
				CourseImageUrl = !string.IsNullOrWhiteSpace(golfCourse?.GolfFacilityImageMedium) ? golfCourse?.GolfFacilityImageMedium : CompetitionUtil.DefaulCourseImage,
				TitleText = "Almost Finished",
				DetailText = "Please review the competition details below before creating."
			});

			//Competition Dates
			baseCompeDetailItems.Add(new CompConfirmDatesItem
			{
				TitleText = string.Format("{0:ddd, MMM d} - {1:ddd, MMM d}", configuration.StartDateTimeUtc.ToLocalTime(), configuration.EndDateTimeUtc.ToLocalTime()),
				DetailText = string.Format("{0:h:mm tt} - {1:h:mm tt}", configuration.StartDateTimeUtc.ToLocalTime(), configuration.EndDateTimeUtc.ToLocalTime())

			});

			baseCompeDetailItems.Add(new CompConfirmTitleItem
			{
				TitleText = configuration.Title
			});

			// This is the same list under a second name, not a copy, so rows added through either
			// name end up together.
			var competitionItems = baseCompeDetailItems;

			if (golfCourse != null)
			{
				competitionItems.Add(new CompConfirmItem
				{
					TitleText = golfCourse.CourseName,
					DetailText = golfCourse.GetFormattedAddress(),
					CompDetailIcon = CompDetailIcon.Position
				});
			}

			var visibilityText = CompetitionSetupService.SelectedVisibility.GetLongName();

			// The symbol and the code are fixed. A fee of 25 shows as "$25 USD", and a fee of zero
			// or less shows as "Not needed".
			var fee = "$";

			var currencyCode = "USD";

			competitionItems.AddRange(new List<BaseCompConfirmDetailItem>
			{
				new CompConfirmItem
				{
					// The Public icon is used only for Public visibility; every other visibility
					// shows the lock.
					TitleText = "Competition Type",
					DetailText = visibilityText,
					CompDetailIcon = CompetitionSetupService.SelectedVisibility == CompetitionVisibility.Public ? CompDetailIcon.Public : CompDetailIcon.Lock
				},
				new CompConfirmSpaceItem
				{
					Height = 20
				},
				new CompConfirmTitleItem
				{
					TitleText = "Competition Details"
				},
				new CompConfirmItem
				{
					TitleText = "Players",
					DetailText = $"{configuration.Capacity} Golfers",
					CompDetailIcon = CompDetailIcon.Players
				},
				new CompConfirmItem
				{
					TitleText = "Entry Fee",
					DetailText = configuration.EntryFee > 0 ? $"{fee}{configuration.EntryFee} {currencyCode}" : "Not needed",
					CompDetailIcon = CompDetailIcon.Money
				},
				new CompConfirmItem
				{
					TitleText = "Competition Format",
					DetailText = CompetitionSetupService.SelectedGameFormat.GetNameFormatted(configuration.HandicapPercentage),
					CompDetailIcon = CompDetailIcon.Format
				}
			});

			// The notes row is added only when the notes contain non-whitespace text.
			if (!string.IsNullOrWhiteSpace(configuration.Notes))
			{
				competitionItems.Add(new CompConfirmItem
				{
					TitleText = "Rules & Information",
					DetailText = configuration.Notes,
					CompDetailIcon = CompDetailIcon.Info
				});
			}

			RunOnUiThread(() =>
			{
				ViewManager.UpdateCompetitionDetail(competitionItems);
			});

			IsBusy(false);
		}

		/// <summary>
		/// This returns at once because the work runs on a thread-pool task that is never awaited,
		/// so callers learn of failure only through HandleError.
		/// </summary>
		public void SaveCompetition()
		{
			Task.Run(async () =>
			{
				IsBusy(true);
				try
				{
					CompetitionDetail competition = await CompetitionSetupService.CreateCompetition();
					// The setup is reset only after creation succeeds; if it throws, the
					// configuration is kept for another attempt.
					CompetitionSetupService.ResetCompetitionSetup();
					RunOnUiThread(() =>
					{
						ViewManager.ShowCompetitionsDetails(competition.CompetitionId);
					});
					// This runs after the navigation is queued, and an exception here is caught by
					// the same handler below.
					AnalyticsFactory.ReportCompetitionCreated(competition);
				}
				catch (Exception exception)
				{
					HandleError(exception);
				}

				// This is reached after success and after a handled failure alike.
				IsBusy(false);
			});
		}

		public override void HandleError(Exception error)
		{
			// Only setup exceptions get a custom alert. InvalidCompetitionSetup gets a specific
			// message and every other setup error gets a generic retry message.
			if (error is CompetitionSetupException csException)
			{
				var alert = new Alert.Builder()
					.SetTitle("Unable to Create Competition");

				switch (csException.Error)
				{
					case CompetitionSetupError.InvalidCompetitionSetup:
						alert.SetMessage("The configured competition is not valid.");
						break;
					default:
						alert.SetMessage("An error occurred while creating your competition. Please try again.");
						break;
				}

				PresentAlert(alert.Build());

				// Returning here keeps the base handler from also reacting to the setup error.
				return;
			}

			base.HandleError(error);
		}
	}
}
