using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.Compete.Alerts.Models;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Base.ViewModels;
using CyleRa.Compete.Competitions.Util;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.CoursePlay.Util;
using CyleRa.Compete.Device.Services.Interfaces;
using CyleRa.Compete.Services.Analytics.Util;
using CyleRa.Compete.Services.Competitions.Interfaces;
using CyleRa.Compete.Services.Competitions.Util;
using CyleRa.Compete.Services.CoursePlay.Util;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Services.GraphApi.Util;
using CyleRa.Mobile.Models.Enumerations;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;
using Cylera.Mobile.Services.AuthenticationService;

namespace CyleRa.Compete.Features.Competitions.ViewModels
{
    /// <summary>
    /// The one-screen competition setup: cards for the course, the details and the format, whose
    /// rows write straight into the setup service's configuration; the primary action creates the
    /// competition and opens its details.
    /// </summary>
    public class SetupCompetitionViewModel : BaseViewModel
    {
        protected ISetupCompetitionViewManager ViewManager { get; }

        public ICompetitionSetupService CompetitionSetupService { get; }

        protected IGolfCoursesService CoursesService { get; }

        protected IAuthenticationService AuthenticationService { get; }

        protected IDeviceLocationManager DeviceLocationManager { get; }

        protected GolfCourseDetail selectedCourse;

        public IList<ViewItem> CompSetupItems { get; protected set; }

        public List<SelectableItem<GameFormat>> GameFormats { get; protected set; } = new List<SelectableItem<GameFormat>>();

        public List<SelectableItem<PaymentType>> PaymentTypes { get; protected set; } = new List<SelectableItem<PaymentType>>();

        public string ViewTitleText => "Create Competition";

        public string PrimaryBtnText => "Create Competition";

        public SetupCompetitionViewModel(ISetupCompetitionViewManager viewManager,
                                         ICompetitionSetupService competitionSetupService,
                                         IGolfCoursesService coursesService,
                                         IAuthenticationService authenticationService,
                                         IDeviceLocationManager deviceLocationManager)
            : base(viewManager)
        {
            ViewManager = viewManager ?? throw new ArgumentNullException(nameof(viewManager));
            CompetitionSetupService = competitionSetupService ?? throw new ArgumentNullException(nameof(competitionSetupService));
            CoursesService = coursesService ?? throw new ArgumentNullException(nameof(coursesService));
            AuthenticationService = authenticationService ?? throw new ArgumentNullException(nameof(authenticationService));
            DeviceLocationManager = deviceLocationManager;
        }

        #region - Public Functions -

        /// <summary>
        /// A signed-out user is sent to sign in; otherwise the cards are loaded the first time the
        /// screen shows.
        /// </summary>
        public override void ViewActivated()
        {
            base.ViewActivated();

            ExecuteLoadingTask(async () =>
            {
                if (!await CanSetupCompetitionAsync())
                {
                    RunOnUiThread(ViewManager.OnNotAuthenticated);
                    return;
                }

                if (CompSetupItems == null)
                {
                    await LoadAsync();
                }
            });
        }

        public async Task<bool> CanSetupCompetitionAsync()
        {
            return await AuthenticationService.IsAuthenticated();
        }

        /// <summary>
        /// The format options followed by the description of the selected format.
        /// </summary>
        public List<ViewItem> GetGameFormatItems()
        {
            var result = new List<ViewItem>();
            result.AddRange(GameFormats);
            result.Add(CreateCompetitionDetailViewModel.GetGameFormatDescriptionItem(CompetitionSetupService.SelectedGameFormat));
            return result;
        }

        /// <summary>
        /// Shows the format chosen in the format list on the format row.
        /// </summary>
        public void UpdateRoundType()
        {
            var formatItem = FindItem<CompSetupCompFormatItem>();
            if (formatItem != null)
            {
                formatItem.Data = CompetitionSetupService.SelectedGameFormat;
                UpdateCardOf(formatItem);
            }
        }

        /// <summary>
        /// A new course clears the chosen tees, and the cards are built again with its tees.
        /// </summary>
        public void OnSelectedCourseChanged(CourseItem courseItem)
        {
            if (courseItem?.Data == null)
            {
                return;
            }

            CompetitionSetupService.SelectedGolfCourses.Clear();
            CompetitionSetupService.SelectedGolfCourses.Add(courseItem.Data);
            CompetitionSetupService.ResetCompetitionTeeMarkers();

            ExecuteLoadingTask(LoadAsync, false);
        }

        /// <summary>
        /// Checks the entries; when they hold, creates the competition and opens its details. All
        /// failed checks are reported together in one alert.
        /// </summary>
        public void PerformPrimaryAction()
        {
            var started = ExecuteLoadingTask(async () =>
            {
                if (!await CanSetupCompetitionAsync())
                {
                    RunOnUiThread(ViewManager.OnNotAuthenticated);
                    RunOnUiThread(ViewManager.ActivatePrimaryBtn);
                    return;
                }

                var errors = GetSetupErrors();
                if (errors.Count > 0)
                {
                    PresentAlert(new Alert.Builder()
                        .SetTitle("Unable to Setup Competition")
                        .SetMessage(string.Join("\n", errors))
                        .Build());
                    RunOnUiThread(ViewManager.ActivatePrimaryBtn);
                    return;
                }

                try
                {
                    CompetitionDetail competition = await CompetitionSetupService.CreateCompetition();
                    // Setup is reset only after a successful create, so a failed create keeps the
                    // entered details for a retry.
                    CompetitionSetupService.ResetCompetitionSetup();
                    RunOnUiThread(() => ViewManager.ShowCompetitionsDetails(competition.CompetitionId));
                    AnalyticsFactory.ReportCompetitionCreated(competition);
                }
                catch (CompetitionSetupException)
                {
                    PresentAlert(new Alert.Builder()
                        .SetTitle("Unable to Create Competition")
                        .SetMessage("An error occurred while creating your competition. Please try again.")
                        .Build());
                    RunOnUiThread(ViewManager.ActivatePrimaryBtn);
                }
            });

            if (!started)
            {
                RunOnUiThread(ViewManager.ActivatePrimaryBtn);
            }
        }

        #endregion

        #region - Protected Functions -

        protected virtual async Task LoadAsync()
        {
            var courseId = CompetitionSetupService.SelectedGolfCourses?.FirstOrDefault()?.CourseId;
            var courseTask = courseId.HasValue
                ? CoursesService.GetGolfCourseDetailAsync(courseId.Value)
                : Task.FromResult<GolfCourseDetail>(null);
            var formatsTask = CompetitionSetupService.GetSupportedGameFormats();
            var payoutsTask = CompetitionSetupService.GetSupportedPaymentTypes();

            await Task.WhenAll(courseTask, formatsTask, payoutsTask);

            selectedCourse = courseTask.Result;

            GameFormats = formatsTask.Result?.Select(x => CreateCompetitionDetailViewModel.MakeSelectableItem((int)x, x.GetName(), x, () => UpdateGameFormat(x))).ToList() ??
                          new List<SelectableItem<GameFormat>>();
            PaymentTypes = payoutsTask.Result?.Select(x => CreateCompetitionDetailViewModel.MakeSelectableItem((int)x, x.GetName(), x, () => UpdatePayout(x))).ToList() ??
                           new List<SelectableItem<PaymentType>>();

            CompSetupItems = BuildItems();

            RunOnUiThread(ViewManager.UpdateUi);
        }

        protected virtual IList<ViewItem> BuildItems()
        {
            var configuration = CompetitionSetupService.Configuration;
            var golfCourse = CompetitionSetupService.SelectedGolfCourses?.FirstOrDefault();

            var courseCard = new CompSetupCardGroupWithImageItem
            {
                BackgroundImageUrl = golfCourse?.GolfFacilityImageMedium,
            };
            courseCard.CompSetupItems.Add(new CompSetupCourseItem
            {
                Data = golfCourse,
                Clickable = true,
                Click = () => RunOnUiThread(ViewManager.ShowCourseSelectView),
            });

            // Tee rows show only once the course's details are loaded.
            if (selectedCourse != null)
            {
                courseCard.CompSetupItems.Add(MakeTeeMarkerItem(Gender.Male, configuration.MaleTeeMarker, x => configuration.MaleTeeMarker = x));
                courseCard.CompSetupItems.Add(MakeTeeMarkerItem(Gender.Female, configuration.FemaleTeeMarker, x => configuration.FemaleTeeMarker = x));
            }

            var detailsCard = new CompSetupCardGroupItem();
            CompSetupNameItem nameItem = null;
            nameItem = new CompSetupNameItem
            {
                TitleText = "Title of Competition",
                PlaceholderText = "Competition Name",
                Data = configuration.Title,
                Click = () => configuration.Title = nameItem.Data,
            };
            CompSetupPrivacyItem privacyItem = null;
            privacyItem = new CompSetupPrivacyItem
            {
                TitleText = "Competition Type",
                Options = new List<CompetitionVisibility> { CompetitionVisibility.Public, CompetitionVisibility.Private },
                Data = CompetitionSetupService.SelectedVisibility,
                Click = () => UpdateVisibility(privacyItem.Data),
            };
            CompSetupGolfersItem golfersItem = null;
            golfersItem = new CompSetupGolfersItem
            {
                TitleText = "Number of Golfers Competing",
                Data = configuration.Capacity,
                Click = () => configuration.Capacity = golfersItem.Data,
            };
            detailsCard.CompSetupItems.AddRange(new List<ViewItem>
            {
                nameItem,
                privacyItem,
                MakeDateItem<CompSetupStartDateItem>(true, "Starts"),
                MakeDateItem<CompSetupEndDateItem>(false, "Ends"),
                golfersItem,
            });

            var formatCard = new CompSetupCardGroupItem();
            CompSetupHandicapItem handicapItem = null;
            handicapItem = new CompSetupHandicapItem
            {
                TitleText = "Handicap Scoring",
                Data = configuration.HandicapPercentage > 0,
                HandicapPercent = configuration.HandicapPercentage,
                Click = () => configuration.HandicapPercentage = (byte)handicapItem.HandicapPercent,
                UpdateHandicapPercentAction = x => configuration.HandicapPercentage = (byte)x,
            };
            CompSetupEntryFeeItem entryFeeItem = null;
            entryFeeItem = new CompSetupEntryFeeItem
            {
                TitleLabel = "Entry Fee?",
                Data = configuration.PaymentType != PaymentType.NoPayment,
                EntryFeeValue = new CompSetupEntryFeeValue
                {
                    FloatValue = (float)configuration.EntryFee,
                    StringValue = configuration.EntryFee.ToString("0.##"),
                },
                Click = () => UpdateEntryFee(!entryFeeItem.Data),
                UpdateEntryFee = x => configuration.EntryFee = (decimal)x,
            };
            formatCard.CompSetupItems.AddRange(new List<ViewItem>
            {
                new CompSetupCompFormatItem
                {
                    TitleText = "Competition Format",
                    Data = CompetitionSetupService.SelectedGameFormat,
                    Clickable = true,
                    Click = () => RunOnUiThread(() => ViewManager.ShowCompFormatSelectView((int)CompetitionSetupService.SelectedGameFormat)),
                },
                handicapItem,
                entryFeeItem,
                new CompSetupPayoutItem
                {
                    TitleText = "Payout Settings",
                    Data = configuration.PaymentType,
                    Clickable = true,
                    Click = () => RunOnUiThread(() => ViewManager.ShowPayoutSelectView((int)configuration.PaymentType)),
                },
            });

            // The invite-friends toggle exists only for public competitions.
            if (CompetitionSetupService.SelectedVisibility == CompetitionVisibility.Public)
            {
                CompSetupInviteItem inviteItem = null;
                inviteItem = new CompSetupInviteItem
                {
                    TitleText = "Competitors can invite friends",
                    Data = configuration.AllowNonAdminInvites,
                    Click = () => configuration.AllowNonAdminInvites = inviteItem.Data,
                };
                formatCard.CompSetupItems.Add(inviteItem);
            }

            var rulesCard = new CompSetupCardGroupItem();
            CompSetupRulesItem rulesItem = null;
            rulesItem = new CompSetupRulesItem
            {
                TitleText = "Rules & Information",
                PlaceholderText = "Enter the competition rules and information",
                Data = configuration.Notes,
                Click = () => configuration.Rules = configuration.Notes = rulesItem.Data,
            };
            rulesCard.CompSetupItems.Add(rulesItem);

            return new List<ViewItem> { courseCard, detailsCard, formatCard, rulesCard };
        }

        protected virtual List<string> GetSetupErrors()
        {
            var configuration = CompetitionSetupService.Configuration;
            var errors = new List<string>();

            if (string.IsNullOrWhiteSpace(configuration.Title))
            {
                errors.Add("• Please enter a valid competition title.");
            }

            if ((configuration.Capacity < CompetitionDefaults.MinimumGolferCapacity) ||
                (configuration.Capacity > CompetitionDefaults.MaximumGolferCapacity))
            {
                errors.Add($"• The number of golfers must be between {CompetitionDefaults.MinimumGolferCapacity} and {CompetitionDefaults.MaximumGolferCapacity}.");
            }

            if (configuration.StartDateTimeUtc >= configuration.EndDateTimeUtc)
            {
                errors.Add("• The competition finish date must occur after the start date.");
            }

            if (selectedCourse != null)
            {
                if (string.IsNullOrEmpty(configuration.MaleTeeMarker))
                {
                    errors.Add("• Please select male tee.");
                }

                if (string.IsNullOrEmpty(configuration.FemaleTeeMarker))
                {
                    errors.Add("• Please select female tee.");
                }
            }

            if ((configuration.PaymentType != PaymentType.NoPayment) && (configuration.EntryFee <= 0M))
            {
                errors.Add("• Please enter a valid entry fee.");
            }

            if (string.IsNullOrWhiteSpace(configuration.Notes))
            {
                errors.Add("• Please enter the competition rules and information.");
            }

            return errors;
        }

        protected virtual T MakeDateItem<T>(bool startTime, string title) where T : CompSetupDateItem, new()
        {
            var configuration = CompetitionSetupService.Configuration;
            return new T
            {
                TitleText = title,
                Data = (startTime ? configuration.StartDateTimeUtc : configuration.EndDateTimeUtc).ToLocalTime(),
                SelectDateAction = () => RunOnUiThread(() => ViewManager.ShowSelectDate(MakeSelectDateTimeItem(startTime))),
                SelectTimeAction = () => RunOnUiThread(() => ViewManager.ShowSelectTime(MakeSelectDateTimeItem(startTime))),
            };
        }

        /// <summary>
        /// The start cannot go earlier than now; the end not earlier than the start plus
        /// CompetitionShortSpanHours.
        /// </summary>
        protected virtual CompSetupSelectDateTimeItem MakeSelectDateTimeItem(bool startTime)
        {
            var configuration = CompetitionSetupService.Configuration;
            return new CompSetupSelectDateTimeItem
            {
                Data = (startTime ? configuration.StartDateTimeUtc : configuration.EndDateTimeUtc).ToLocalTime(),
                Min = startTime ? DateTime.Now : configuration.StartDateTimeUtc.ToLocalTime().AddHours(CompetitionDefaults.CompetitionShortSpanHours),
                DateTimeChangedAction = x => UpdateDateTime(startTime, x),
            };
        }

        /// <summary>
        /// A start in the past is clamped to now, and an end closer to the start than
        /// CompetitionShortSpanHours is pushed to the start plus that span.
        /// </summary>
        protected virtual void UpdateDateTime(bool startTime, DateTime dateTime)
        {
            var configuration = CompetitionSetupService.Configuration;

            if (startTime)
            {
                if (dateTime < DateTime.Now)
                {
                    dateTime = DateTime.Now;
                }

                configuration.StartDateTimeUtc = dateTime.ToUniversalTime();
            }
            else
            {
                configuration.EndDateTimeUtc = dateTime.ToUniversalTime();
            }

            if (configuration.EndDateTimeUtc - configuration.StartDateTimeUtc < TimeSpan.FromHours(CompetitionDefaults.CompetitionShortSpanHours))
            {
                configuration.EndDateTimeUtc = configuration.StartDateTimeUtc.AddHours(CompetitionDefaults.CompetitionShortSpanHours);
            }

            var startItem = FindItem<CompSetupStartDateItem>();
            var endItem = FindItem<CompSetupEndDateItem>();
            if (startItem != null)
            {
                startItem.Data = configuration.StartDateTimeUtc.ToLocalTime();
            }

            if (endItem != null)
            {
                endItem.Data = configuration.EndDateTimeUtc.ToLocalTime();
                UpdateCardOf(endItem);
            }
        }

        protected virtual SetupTeeMarkerItem MakeTeeMarkerItem(Gender gender, string selectedName, Action<string> setMarker)
        {
            SetupTeeMarkerItem item = null;
            item = new SetupTeeMarkerItem
            {
                Gender = gender,
                Data = selectedCourse?.TeeMarkers?.FirstOrDefault(x => x.Name.Equals(selectedName)),
                Clickable = true,
            };
            item.Click = () =>
            {
                var markers = selectedCourse?.TeeMarkers?.GetMarkersByGender(gender);
                var selected = item.Data?.Name;
                RunOnUiThread(() => ViewManager.ShowMarkerSelectionView(markers, selected, gender, marker =>
                {
                    item.Data = marker;
                    setMarker(marker.Name);
                    UpdateCardOf(item);
                }));
            };
            return item;
        }

        /// <summary>
        /// A private competition has no invite-friends toggle, so the cards are built again.
        /// </summary>
        protected virtual void UpdateVisibility(CompetitionVisibility visibility)
        {
            CompetitionSetupService.SelectedVisibility = visibility;
            CompSetupItems = BuildItems();
            RunOnUiThread(ViewManager.UpdateUi);
        }

        /// <summary>
        /// Records the chosen format and refreshes the open format list; the format row follows
        /// through UpdateRoundType when the list closes.
        /// </summary>
        protected virtual void UpdateGameFormat(GameFormat value)
        {
            CompetitionSetupService.SelectedGameFormat = value;
            var items = GetGameFormatItems();
            RunOnUiThread(() => ViewManager.UpdateCompFormatListAction?.Invoke((int)value, items));
        }

        /// <summary>
        /// Turning the fee on selects individual payout and turning it off selects none, with the
        /// fee back at 0.
        /// </summary>
        protected virtual void UpdateEntryFee(bool enable)
        {
            var configuration = CompetitionSetupService.Configuration;
            if (!enable)
            {
                configuration.EntryFee = 0M;
            }

            UpdatePayout(enable ? PaymentType.Individual : PaymentType.NoPayment);
        }

        protected virtual void UpdatePayout(PaymentType value)
        {
            var configuration = CompetitionSetupService.Configuration;
            configuration.PaymentType = value;

            var payoutItem = FindItem<CompSetupPayoutItem>();
            var entryFeeItem = FindItem<CompSetupEntryFeeItem>();
            if (payoutItem != null)
            {
                payoutItem.Data = value;
            }

            if (entryFeeItem != null)
            {
                entryFeeItem.Data = value != PaymentType.NoPayment;
                entryFeeItem.EntryFeeValue.FloatValue = (float)configuration.EntryFee;
                entryFeeItem.EntryFeeValue.StringValue = configuration.EntryFee.ToString("0.##");
                UpdateCardOf(entryFeeItem);
            }
        }

        protected T FindItem<T>() where T : ViewItem
        {
            return CompSetupItems?.OfType<CompSetupCardGroupItem>().SelectMany(x => x.CompSetupItems).OfType<T>().FirstOrDefault();
        }

        protected void UpdateCardOf(ViewItem item)
        {
            var position = CompSetupItems?.IndexOf(CompSetupItems.OfType<CompSetupCardGroupItem>().FirstOrDefault(x => x.CompSetupItems.Contains(item))) ?? -1;
            if (position >= 0)
            {
                RunOnUiThread(() => ViewManager.UpdateCardItem(position));
            }
        }

        #endregion
    }
}
