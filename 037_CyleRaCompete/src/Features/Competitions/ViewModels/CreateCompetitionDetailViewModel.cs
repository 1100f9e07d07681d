/*
 * Drives the competition-details step of competition setup, editing the shared configuration held
 * by CompetitionSetupService. Load fetches the first selected course's details, the supported game
 * formats and the supported payment types in parallel. It then builds an ordered list of row items
 * from the configuration and hands it to the view manager on the UI thread. Row callbacks write
 * edits back into the configuration and ask the view manager to refresh rows by index; inline date
 * pickers are inserted and removed directly after their date rows. SaveCompetition pulls pending
 * edits from the rows, validates them (including an obscenity check), then either shows one alert
 * listing every error or copies the values into the configuration and moves to the confirm screen.
 * Load must finish before row callbacks or SaveCompetition run, because they search Items.
 */
using CyleRa.Compete.Alerts.Models;
using CyleRa.Compete.Alerts.Util;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Competitions.Util;
using CyleRa.Compete.Features.Competitions.Models;
using CyleRa.Compete.CoursePlay.Util;
using CyleRa.Compete.Services.CoursePlay.Util;
using CyleRa.Compete.Services.Competitions.Interfaces;
using CyleRa.Compete.Services.Competitions.Util;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Services.GraphApi.Util;
using CyleRa.Mobile.Models.Enumerations;
using CyleRa.Services.Graph.Abstractions.V2.Contracts.Competition;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;
using CyleRa.Social.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CyleRa.Compete.Features.Competitions.ViewModels
{
    /// <summary>
    /// Implements ISelectCompetitionFormat, exposing GameFormats and PaymentTypes as selectable
    /// lists whose clicks route back into UpdateGameFormat and UpdatePayout.
    /// </summary>
    public class CreateCompetitionDetailViewModel : Compete.Base.ViewModels.BaseViewModel, ISelectCompetitionFormat
    {
        #region - Properties -

        /// <summary>
        /// Used only by SaveCompetition to check the title and the rules text before they are
        /// accepted.
        /// </summary>
        protected CyleRa.Social.Services.IObscenityFilterService ObscenityFilterService;

        /// <summary>
        /// Set by LoadAsync from the first selected course, or null when no course is selected.
        /// While null, BuildItems adds no tee rows, SaveCompetition skips the tee checks and
        /// SelectMarker passes null markers.
        /// </summary>
        protected CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse.GolfCourseDetail selectedCourse;

        protected ICreateCompetitionDetailViewManager ViewManager { get; }

        protected ICompetitionSetupService CompetitionSetupService { get; }

        protected IGolfCoursesService CoursesService { get; }

        /// <summary>
        /// Rows in display order. Positions in this list are passed straight to
        /// ViewManager.UpdateCellItem and UpdateRowData, so any insert or removal must be reported
        /// to the view at the same index.
        /// </summary>
        protected List<Compete.Base.Models.ViewItem> Items { get; set; }

        /// <summary>
        /// Built in LoadAsync, one entry per supported format. Clicking an entry calls
        /// UpdateGameFormat.
        /// </summary>
        public List<SelectableItem<GameFormat>> GameFormats { get; protected set; }

        /// <summary>
        /// Built in LoadAsync, one entry per supported payment type. Clicking an entry calls
        /// UpdatePayout.
        /// </summary>
        public List<SelectableItem<PaymentType>> PaymentTypes { get; protected set; }

        /// <summary>
        /// The format chosen on this screen. BuildItems sets it from the supported formats and
        /// UpdateGameFormat overwrites it. UpdateRoundType copies it into the service, falling back
        /// to Stroke when it is null.
        /// </summary>
        protected GameFormat? selectedGameFormat;
        #endregion


        /// <summary>
        /// Each dependency is required, and a null argument throws ArgumentNullException before the
        /// instance is usable.
        /// </summary>
        public CreateCompetitionDetailViewModel(ICreateCompetitionDetailViewManager viewManager,
                                                ICompetitionSetupService competitionSetupService,
                                                IGolfCoursesService coursesService,
                                                CyleRa.Social.Services.IObscenityFilterService obscenityFilterService)
            : base(viewManager)
        {
            ViewManager = viewManager ?? throw new ArgumentNullException(nameof(ViewManager));
            CompetitionSetupService = competitionSetupService ?? throw new ArgumentNullException(nameof(competitionSetupService));
            CoursesService = coursesService ?? throw new ArgumentNullException(nameof(coursesService));
            ObscenityFilterService = obscenityFilterService ?? throw new ArgumentNullException(nameof(obscenityFilterService));
        }

        #region - Public Functions -
        public void Initialize()
        {
        }

        /// <summary>
        /// Starts LoadAsync on the thread pool without awaiting it. LoadAsync catches its own
        /// errors and clears the busy state itself.
        /// </summary>
        public void Load()
        {
            Task.Run(LoadAsync);
        }

        /// <summary>
        /// Sets the busy state and validates on a background task. The continuation below clears
        /// busy whether validation passed, failed or threw.
        /// </summary>
        public void SaveCompetition()
        {
            IsBusy(true);

            Task.Run(async () =>
            {
                // This is the shared configuration object. It is written only after every check
                // passes, so a failed save leaves it as it was.
                var configuration = CompetitionSetupService.Configuration;
                // Each row is found by its type, taking the first match. Every numeric check below
                // reads these rows rather than the configuration.
                var title = Items?.FirstOrDefault(x => x is CompetitionTitleItem) as CompetitionTitleItem;
                var notes = Items?.FirstOrDefault(x => x is CompetitionNotesItem) as CompetitionNotesItem;
                var entryFee = Items?.FirstOrDefault(x => x is CompetitionEntryFeeItem) as CompetitionEntryFeeItem;
                var golfersCount = Items?.FirstOrDefault(x => x is CompetitionGolfersCountItem) as CompetitionGolfersCountItem;
              
                // UpdateData lets each row pull any pending edit from its on-screen control, so
                // the checks below see what the user actually typed.
                title.UpdateData?.Invoke();
                notes.UpdateData?.Invoke();
                entryFee.UpdateData?.Invoke();
                golfersCount.UpdateData?.Invoke();

                // Errors are collected rather than returned at the first failure, so one alert can
                // report every problem at once.
                var errors = new List<string>();

                if (string.IsNullOrWhiteSpace(title.Title))
                {
                    errors.Add("• Please enter a valid competition title.");
                }
                else
                {
                    // The filter is consulted only for a non-blank title. A result that did not
                    // pass adds an error but does not stop the remaining checks.
                    var result = await ObscenityFilterService.EvaluateText(title.Title);
                    if (!result.Passed)
                    {
                        errors.Add("• Competition title contains wording that is not allowed by our system.");
                    }
                }

                // Both limits are inclusive: a count equal to the minimum or to the maximum
                // passes.
                if ((golfersCount.GolfersCount < CompetitionDefaults.MinimumGolferCapacity) ||
                    (golfersCount.GolfersCount > CompetitionDefaults.MaximumGolferCapacity))
                {
                    errors.Add($"• The number of golfers must be between {CompetitionDefaults.MinimumGolferCapacity} and {CompetitionDefaults.MaximumGolferCapacity}.");
                }

                // Equal start and end times fail as well, so a competition must span some time.
                if (configuration.StartDateTimeUtc >= configuration.EndDateTimeUtc)
                {
                    errors.Add($"• The competition finish date must occur after the start date.");
                }

                // Tee selection is required only when a course was loaded, matching BuildItems,
                // which shows the tee rows only in that case.
                if (selectedCourse != null)
                {
                    if (string.IsNullOrEmpty(configuration.MaleTeeMarker))
                    {
                        errors.Add($"• Please select male tee.");
                    }

                    if (string.IsNullOrEmpty(configuration.FemaleTeeMarker))
                    {
                        errors.Add($"• Please select female tee.");
                    }
                }

                // A fee is checked only when the fee toggle is on. For example, enabled with 0.0
                // fails, while disabled with 0.0 passes.
                if (entryFee.EntryFeeEnable && (entryFee.EntryFee <= 0.0))
                {
                    errors.Add("• Please enter a valid entry fee.");
                }

                // Turning the fee on through UpdateEntryFee sets the payout to Standard, so this
                // error appears only if the payout was later set back to PaymentNone.
                if (entryFee.EntryFeeEnable && (configuration.PaymentType == PaymentType.PaymentNone))
                {
                    errors.Add("• Please choose a payout type.");
                }

                if (string.IsNullOrWhiteSpace(notes?.Notes))
                {
                    errors.Add("• Please enter the competition rules and information.");
                }
                else
                {
                    var result = await ObscenityFilterService.EvaluateText(notes?.Notes);
                    if (!result.Passed)
                    {
                        errors.Add("• Rules and information contains wording that is not allowed by our system.");
                    }
                }
             
                // Messages are joined with newlines. For example, a blank title plus an enabled
                // zero fee yields two bullet lines in one alert.
                if (errors.Count > 0)
                {
                    var text = string.Join("\n", errors);
                    Alert alert = new Alert.Builder()
                                          .SetTitle("Unable to Setup Competition")
                                          .SetMessage(text)
                                          .Build();
                    // The alert is shown on the UI thread, and the configuration is left unchanged
                    // so the user can correct the fields and save again.
                    RunOnUiThread(() => AlertUtil.PresentAlert(alert));
                }
                else
                {
                    try
                    {
                        configuration.Title = title.Title;
                        // The golfer count is narrowed to short for the configuration, and the
                        // fallback to the minimum applies only if the row is missing.
                        configuration.Capacity = (short)(golfersCount?.GolfersCount ?? CompetitionDefaults.MinimumGolferCapacity);
                        // The entry fee is held as a double in the row and converted to decimal
                        // for the configuration.
                        configuration.EntryFee = (decimal)(entryFee?.EntryFee ?? 0.0);
                        configuration.Notes = notes.Notes;

                        // Navigation to the confirm step happens only on this success path.
                        RunOnUiThread(ViewManager.ShowCompetitionConfirmDetail);
                    }
                    catch (Exception exception)
                    {
                        HandleError(exception);
                    }
                }
            }).ContinueWith(task =>
            {
                // The continuation runs for both completed and faulted tasks. GetBaseException
                // unwraps the AggregateException so HandleError receives the underlying error.
                if (task.Exception != null)
                {
                    HandleError(task.Exception.GetBaseException());
                }

                // Busy was set through the base IsBusy but is cleared here on the view manager
                // directly, on the UI thread.
                RunOnUiThread(() => ViewManager.IsBusy(false));
            });
        }

        /// <summary>
        /// Returns every selectable format followed by one description row for the service's
        /// current format. GameFormats must already be set by LoadAsync, because AddRange does not
        /// accept null.
        /// </summary>
        public List<Compete.Base.Models.ViewItem> GetGameFormatItems()
        {
            var result = new List<Compete.Base.Models.ViewItem>();
            result.AddRange(GameFormats);
            result.Add(GetGameFormatDescriptionItem(CompetitionSetupService.SelectedGameFormat));
            return result;
        }
        #endregion

        #region - Protected Functions -     
        /// <summary>
        /// Loads remote data, builds the rows, and pushes both the screen title and the rows to the
        /// view. Any exception goes to HandleError, and busy is cleared afterwards in all cases.
        /// </summary>
        protected virtual async Task LoadAsync()
        {
            IsBusy(true);

            try
            {
                // Only the first selected course is used. With no course, a completed null task
                // stands in so WhenAll can still await all three.
                var courseId = CompetitionSetupService.SelectedGolfCourses?.FirstOrDefault()?.CourseId;
                var courseResponseTask = courseId.HasValue
                    ? CoursesService.GetGolfCourseDetailAsync(courseId.Value)
                    : Task.FromResult<GolfCourseDetail>(null);

                var competitionFormatsTask = CompetitionSetupService.GetSupportedGameFormats();
                var competitionPayoutsTask = CompetitionSetupService.GetSupportedPaymentTypes();

                // The three requests run concurrently. If any of them fails, WhenAll throws and
                // the catch below handles it.
                await Task.WhenAll(competitionPayoutsTask, competitionFormatsTask, courseResponseTask);

                // Result does not block here, because WhenAll has already completed every task.
                var formats = competitionFormatsTask.Result;
                var payouts = competitionPayoutsTask.Result;

                selectedCourse = courseResponseTask.Result;

                // Each entry's Id is the enum's integer value and its label comes from GetName. A
                // null list from the service yields an empty list instead of null.
                GameFormats = formats?.Select(x => MakeSelectableItem((int)x, x.GetName(), x, () => UpdateGameFormat(x)))?.ToList() ??
                              new List<SelectableItem<GameFormat>>();

                PaymentTypes = payouts?.Select(x => MakeSelectableItem((int)x, x.GetName(), x, () => UpdatePayout(x)))?.ToList() ??
                               new List<SelectableItem<PaymentType>>();


                // BuildItems requests the supported formats again so it can resolve the selected
                // format.
                Items = await BuildItems();

                // Both view updates run together on the UI thread once Items is ready.
                RunOnUiThread(() =>
                {
                    ViewManager.UpdateScreenTitle(CompetitionSetupService.SelectedVisibility.GetLongName());
                    ViewManager.UpdateCompetitionDetail(Items);
                });
            }
            catch (Exception exception)
            {
                HandleError(exception);
            }

            RunOnUiThread(() => ViewManager.IsBusy(false));
        }

        /// <summary>
        /// Builds a non-clickable HTML description of a format. Formats other than Stroke and
        /// Stableford produce only the empty body wrapper.
        /// </summary>
        protected internal static ViewItem<string> GetGameFormatDescriptionItem(GameFormat gameFormat)
        {
            var item = new ViewItem<string>();
            item.Clickable = false;

            // Inline body styling sets the font size for whatever view renders this HTML.
            var description = "<body style='font-size: 17px;'>";

            switch (gameFormat)
            {
                case GameFormat.Stroke:
                    description += "<b>Stroke</b><br/><br/>";
                    description += "<p>Stroke play is the most classic form of competition golf. " +
                                   "Every player counts the total number of strokes in their round and the golfer " +
                                   "with the lowest total net score (gross score minus handicap) wins.</p>";
                    break;

                case GameFormat.Stableford:
                    description += "<b>Stableford</b><br/><br/>";
                    description += "<p>Stableford competition is based on points instead of strokes.  Points can be earned every time" +
                                    " a golfer shoots bogey or better.</p>";
                    description += "<b>Points are awarded as follows:</b>";
                    description += "<ul>";
                    description += "<li>Albatross: 5 points</li>";
                    description += "<li>Eagle: 4 points</li>";
                    description += "<li>Birdie: 3 points</li>";
                    description += "<li>Par: 2 points</li>";
                    description += "<li>Bogey: 1 points</li>";
                    description += "<li>Double Bogey or worse: 0 points</li>";
                    description += "</ul>";
                    break;
            }

            // The closing tag is added for every format, including those that have no case above.
            description += "</body>";

            // The finished HTML string becomes the row's data.
            item.Data = description;

            return item;
        }

        /// <summary>
        /// Builds the rows from the current configuration in a fixed order: title, start and end
        /// dates, golfer count, tees when a course exists, format, handicap, fee, payout, notes,
        /// and the invite toggle for public competitions.
        /// </summary>
        protected virtual async Task<List<Compete.Base.Models.ViewItem>> BuildItems()
        {
            var configuration = CompetitionSetupService.Configuration;

            // The service's selected format is kept only if it appears in the supported list;
            // otherwise this is null and the format row shows no name.
            selectedGameFormat = (await CompetitionSetupService.GetSupportedGameFormats())
                                 .FirstOrDefault(x => x == CompetitionSetupService.SelectedGameFormat);

            var selectedGameFormatId = selectedGameFormat;
            var selectedGameFormatValue = selectedGameFormat?.GetName();

            // Most rows use ResetCompetitionSelectDateTime as their Click, so tapping any other
            // row closes an open inline date picker. The date rows instead open a picker for their
            // own start or end time.
            var items = new List<Compete.Base.Models.ViewItem>()
            {
                ViewItemFactory.Create<SpaceItem>(),

                new CompetitionTitleItem()
                {
                    Clickable = true,
                    Click = () => ResetCompetitionSelectDateTime(),
                    Enabled = true,
                    TitleLabel = "Title of Competition",
                    Title = configuration.Title
                },

                ViewItemFactory.Create<SpaceItem>(),

                new CompetitionDateItem()
                {
                    Clickable = true,
                    Enabled = true,
                    Click = () => SelectDateTimeAction(true),
                    SelectDateAction = () => ShowSelectDate(true),
                    SelectTimeAction = () => ShowSelectTime(true),
                    Decoration = Compete.Base.Models.ViewItem.DecorationStyle.Detail,
                    Date = configuration.StartDateTimeUtc.ToLocalTime(),
                    Start = true,
                    TitleLabel = "Starts"
                },

                new CompetitionDateItem()
                {
                    Clickable = true,
                    Enabled = true,
                    Click = () => SelectDateTimeAction(false),
                    SelectDateAction = () => ShowSelectDate(false),
                    SelectTimeAction = () => ShowSelectTime(false),
                    Decoration = Compete.Base.Models.ViewItem.DecorationStyle.Detail,
                    Date = configuration.EndDateTimeUtc.ToLocalTime(),
                    Start = false,
                    TitleLabel = "Ends"
                },

                ViewItemFactory.Create<SpaceItem>(),

                new CompetitionGolfersCountItem()
                {
                    Clickable = true,
                    Click = ResetCompetitionSelectDateTime,
                    Enabled = true,
                    TitleLabel = "Number of Golfers Competing",
                    GolfersCount = configuration.Capacity,
                },

                ViewItemFactory.Create<SpaceItem>()
            };

            // The currency symbol passed to the entry-fee row.
            var currencySymbol = "$";

            // Tee rows are added only when course details were loaded.
            if (selectedCourse != null)
            {
                var markers = selectedCourse.TeeMarkers;
                var selectedFemaleMarker = configuration.FemaleTeeMarker;
                var selectedMaleMarker = configuration.MaleTeeMarker;
                // Stored tee choices are matched to the course's markers by exact name. With no
                // match, or no markers, the row's Data is null.
                var maleMarker = markers?.FirstOrDefault(x => x.Name.Equals(selectedMaleMarker));
                var femaleMarker = markers?.FirstOrDefault(x => x.Name.Equals(selectedFemaleMarker));

                // Declared before they are assigned so that each Click closure can pass its own
                // row into the update handler once a marker is chosen.
                CompetitionSelectMarkerItem maleMarkerItem = null;
                CompetitionSelectMarkerItem femaleMarkerItem = null;

                maleMarkerItem = new CompetitionSelectMarkerItem()
                {
                    Clickable = true,
                    Enabled = true,
                    Click = () => SelectMarker(Gender.Male, (marker) => UpdateMaleMarker(maleMarkerItem, marker)),
                    Decoration = Compete.Base.Models.ViewItem.DecorationStyle.Detail,
                    Data = maleMarker,
                    TitleLabel = "Men's Tees",
                };

                femaleMarkerItem = new CompetitionSelectMarkerItem()
                {
                    Clickable = true,
                    Enabled = true,
                    Click = () => SelectMarker(Gender.Female, (marker) => UpdateFemaleMarker(femaleMarkerItem, marker)),
                    Decoration = Compete.Base.Models.ViewItem.DecorationStyle.Detail,
                    Data = femaleMarker,
                    TitleLabel = "Women's Tees",
                };

                // The tee rows are appended directly after the golfer-count row and its spacer.
                items.AddRange(new List<Compete.Base.Models.ViewItem>()
                {
                    maleMarkerItem,
                    femaleMarkerItem,
                    ViewItemFactory.Create<SpaceItem>()
                });

                currencySymbol = "$";
            }

            // RoundTypeId converts the nullable format through int? to long?, so a null format
            // stays null. The handicap toggle starts on when the percentage is above 0, and the
            // fee toggle starts on when the stored fee is above 0.
            items.AddRange(new List<Compete.Base.Models.ViewItem>()
            {
                new CompetitionRoundTypeItem()
                {
                    Clickable = true,
                    Enabled = true,
                    Click = () => SelectRoundType(),
                    Decoration = Compete.Base.Models.ViewItem.DecorationStyle.Detail,
                    TitleLabel = "Competition Format",
                    RoundTypeId = (long?)(int?)selectedGameFormatId,
                    SelectedRoundType = selectedGameFormatValue,
                    HandicapValue = configuration.HandicapPercentage
                },

                new CompetitionHandicapItem()
                {
                    Clickable = true,
                    Click = ResetCompetitionSelectDateTime,
                    Enabled = true,
                    TitleLabel = "Handicap Scoring",
                    HandicapEnable = (configuration.HandicapPercentage > 0),
                    HandicapValue = configuration.HandicapPercentage,
                    ModifiedHandicapAction = UpdateHandicap,
                    ModifiedHandicapValueAction = UpdateHandicapValue
                },

                ViewItemFactory.Create<SpaceItem>(),

                new CompetitionEntryFeeItem()
                {
                    Clickable = true,
                    Click = ResetCompetitionSelectDateTime,
                    Enabled = true,
                    TitleLabel = "Entry Fee?",
                    ModifiedEntryFeeAction = UpdateEntryFee,
                    EntryFeeEnable = (configuration.EntryFee > 0M),
                    EntryFee = (double)configuration.EntryFee,
                    CurrencySymbol = currencySymbol
                },

                new CompetitionPayoutItem()
                {
                    Clickable = true,
                    Enabled = true,
                    Click = () => SelectPayout(),
                    Decoration = Compete.Base.Models.ViewItem.DecorationStyle.Detail,
                    TitleLabel = "Payout Settings",
                },

                ViewItemFactory.Create<SpaceItem>(),

                new CompetitionNotesItem()
                {
                    Clickable = true,
                    Click = ResetCompetitionSelectDateTime,
                    Enabled = true,
                    TitleLabel = "Rules & Information",
                    Notes = configuration.Notes
                },

                ViewItemFactory.Create<SpaceItem>()
            });

            // The invite toggle is shown only for public competitions. Its change handler writes
            // AllowNonAdminInvites.
            if (CompetitionSetupService.SelectedVisibility == CompetitionVisibility.Public)
            {
                items.Add(new CompetitionToggleItem
                {
                    TitleLabel = "Competitors can invite friends",
                    DescriptionLabel = "Allow registered golfers to invite friends to this competition.",
                    Active = CompetitionSetupService.Configuration.AllowNonAdminInvites,
                    Clickable = true,
                    Click = ResetCompetitionSelectDateTime,
                    Enabled = true,
                    ModifiedAction = UpdateCanIviteFriendsField
                }); 
            }


            return items;
        }

        /// <summary>
        /// Asks the view to reset any open inline date picker.
        /// </summary>
        protected virtual void ResetCompetitionSelectDateTime()
        {
            RunOnUiThread(ViewManager.ResetCompetitionSelectDateTime);
        }

        /// <summary>
        /// Builds a picker row for the start or end time, shown in local time. The start picker's
        /// minimum is the current time. The end picker's minimum is the stored start plus
        /// CompetitionSpanHours, converted to local time.
        /// </summary>
        private CompetitionSelectDateTimeItem CompetitionSelectDateTimeItem(bool startTime)
        {
            var competitionSelectDateTimeItem = new CompetitionSelectDateTimeItem()
            {
                Clickable = false,
                Start = startTime,
                DateTime = (!startTime
                    ? CompetitionSetupService.Configuration.EndDateTimeUtc
                    : CompetitionSetupService.Configuration.StartDateTimeUtc).ToLocalTime(),
                Min = !startTime
                    ? CompetitionSetupService.Configuration.StartDateTimeUtc.ToLocalTime().AddHours(CompetitionDefaults.CompetitionSpanHours)
                    : DateTime.Now,
                DateTimeChangedAction = (x) => UpdateDateTime(startTime, x),
                RemoveCell = () => RemoveSelectDateTimeItem(startTime)
            };

            return competitionSelectDateTimeItem;
        }

        /// <summary>
        /// Builds a fresh picker row for the tapped date row and hands it to the view manager on
        /// the UI thread.
        /// </summary>
        private void SelectDateTimeAction(bool startTime)
        {
            var item = CompetitionSelectDateTimeItem(startTime);

            RunOnUiThread(() => ViewManager.DateTimeItemSelected(item));
        }

        /// <summary>
        /// Same picker row as SelectDateTimeAction, but shown through the view's time-selection
        /// path.
        /// </summary>
        private void ShowSelectTime(bool startTime)
        {
            var item = CompetitionSelectDateTimeItem(startTime);
            RunOnUiThread(() => ViewManager.ShowSelectTime(item));
        }

        /// <summary>
        /// Same picker row, shown through the view's date-selection path.
        /// </summary>
        private void ShowSelectDate(bool startTime)
        {
            var item = CompetitionSelectDateTimeItem(startTime);
            RunOnUiThread(() => ViewManager.ShowSelectDate(item));
        }
   
        /// <summary>
        /// Opens or closes the inline picker that sits directly after the start or end date row,
        /// then reports that position to the view. For example, with the start row at index 3, its
        /// picker goes in at 4 and the end row moves to 5. Afterwards the other date's picker is
        /// closed, so at most one is open at a time.
        /// </summary>
        protected virtual void ToggleSelectDateTimeItem(bool startTime)
        {
            var dateTime = Items.FirstOrDefault(x => (x is CompetitionDateItem) && (((CompetitionDateItem)x).Start == startTime));
            var itemPos = Items.IndexOf(dateTime);
            bool added = true;
         
            try
            {
                var nextItemPos = itemPos + 1;

                var checkItem = Items[nextItemPos];

                // A picker row for the same date already follows the date row, so this call closes
                // it; otherwise a new picker row is inserted there.
                if ((checkItem is CompetitionSelectDateTimeItem _) && (((CompetitionSelectDateTimeItem)checkItem).Start == startTime))
                {
                    Items.RemoveAt(nextItemPos);
                    added = false;
                }
                else
                {
                    var item = CompetitionSelectDateTimeItem(startTime);
                    Items.Insert(nextItemPos, item);
                    added = true;
                }
            }
            catch
            {
            }

            // Position itemPos + 1 is reported with the added flag, so the view knows whether to
            // insert or remove its cell.
            RunOnUiThread(() => ViewManager.UpdateCellItem(itemPos + 1, added));

            // Looks for an open picker belonging to the opposite date row.
            var otherSelectItem = Items.FirstOrDefault(x => (x is CompetitionSelectDateTimeItem _) && (((CompetitionSelectDateTimeItem)x).Start == !startTime));

            if (otherSelectItem != null)
            {
                RemoveSelectDateTimeItem(!startTime);
            }
        }

        /// <summary>
        /// Removes whichever row sits directly after the matching date row, which is where its
        /// picker is placed, and reports that removal to the view. Any exception is caught and
        /// ignored, leaving Items as it was.
        /// </summary>
        protected virtual void RemoveSelectDateTimeItem(bool startTime)
        {
            try
            {
                var dateItem = Items.FirstOrDefault(x => (x is CompetitionDateItem) && (((CompetitionDateItem)x).Start == startTime));
                var itemPos = Items.IndexOf(dateItem);
                Items.RemoveAt(itemPos + 1);
                RunOnUiThread(() => ViewManager.UpdateCellItem(itemPos + 1, false));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Stores a picked date and time in UTC and updates the matching date row. If the end no
        /// longer falls at least CompetitionShortSpanHours after the start, the end is moved to
        /// start plus CompetitionShortSpanHours.
        /// </summary>
        protected virtual void UpdateDateTime(bool startTime, DateTime dateTime)
        {
            if (startTime)
            {
                // Start times in the past are raised to the current local time before they are
                // stored.
                if (dateTime < DateTime.Now)
                {
                    dateTime = DateTime.Now;
                }

                CompetitionSetupService.Configuration.StartDateTimeUtc = dateTime.ToUniversalTime();
            }
            else 
            { 
                CompetitionSetupService.Configuration.EndDateTimeUtc = dateTime.ToUniversalTime();
            }

            var item = Items.FirstOrDefault(x => (x is CompetitionDateItem) && (((CompetitionDateItem)x).Start == startTime));
            var itemPos = Items.IndexOf(item);

            // The row keeps the local value that was picked, while the configuration holds its UTC
            // form.
            if (item != null)
            {
                ((CompetitionDateItem)item).Date = dateTime;
                RunOnUiThread(() => ViewManager.UpdateRowData(itemPos));
            }

            // Covers both an end at or before the start and a gap shorter than the short span.
            if ((CompetitionSetupService.Configuration.StartDateTimeUtc >= CompetitionSetupService.Configuration.EndDateTimeUtc) ||
                (CompetitionSetupService.Configuration.EndDateTimeUtc - CompetitionSetupService.Configuration.StartDateTimeUtc < new TimeSpan(CompetitionDefaults.CompetitionShortSpanHours, 0, 0)))
            {
                // Finds the end date row (Start false) so its shown value can follow the adjusted
                // end time.
                item = Items.FirstOrDefault(x => (x is CompetitionDateItem) && (((CompetitionDateItem)x).Start == false));
                itemPos = Items.IndexOf(item);

                if (item != null)
                {
                    CompetitionSetupService.Configuration.EndDateTimeUtc = CompetitionSetupService.Configuration.StartDateTimeUtc.AddHours(CompetitionDefaults.CompetitionShortSpanHours);
                    ((CompetitionDateItem)item).Date = CompetitionSetupService.Configuration.EndDateTimeUtc.ToLocalTime();
                    RunOnUiThread(() => ViewManager.UpdateRowData(itemPos));
                }
            }
        }

        /// <summary>
        /// Closes any open date picker, then gathers on a background task the course's markers for
        /// the given gender and the currently stored marker name. The view shows a selection, and
        /// the chosen marker is passed to handler.
        /// </summary>
        protected virtual void SelectMarker(Gender gender, Action<TeeMarker> handler)
        {
            ResetCompetitionSelectDateTime();

            Task.Run(() =>
            {
                IsBusy(true);

                try
                {
                    string selected = null;

                    // The stored marker for the gender is passed to the view as the current
                    // selection. Genders other than Male and Female have none.
                    switch (gender)
                    {
                        case Gender.Male:
                            selected = CompetitionSetupService?.Configuration?.MaleTeeMarker;
                            break;
                        case Gender.Female:
                            selected = CompetitionSetupService?.Configuration?.FemaleTeeMarker;
                            break;
                        default:
                            selected = null;
                            break;
                    }

                    // Null when no course is loaded or the course has no markers.
                    var markers = selectedCourse?.TeeMarkers?.GetMarkersByGender(gender);
                    RunOnUiThread(() => ViewManager.ShowMarkerSelectionView(markers, selected, handler));
                }
                catch (Exception)
                {
                }

                // Busy is cleared after the selection view is requested, whether or not an
                // exception occurred.
                IsBusy(false);
            });
        }

        /// <summary>
        /// Opens the payout selection with the current payment type as its integer value.
        /// </summary>
        protected virtual void SelectPayout()
        {
            ResetCompetitionSelectDateTime();
            RunOnUiThread(() => ViewManager.ShowPayoutSelectView((int)CompetitionSetupService.Configuration.PaymentType));
        }

        /// <summary>
        /// Opens the format selection with the service's selected format as its integer value.
        /// </summary>
        protected virtual void SelectRoundType()
        {
            ResetCompetitionSelectDateTime();
            RunOnUiThread(() => ViewManager.ShowRoundTypeSelectView((int)CompetitionSetupService.SelectedGameFormat));
        }

        /// <summary>
        /// Writes the capacity directly, narrowing the int to short.
        /// </summary>
        public void UpdateGolfersCount(int golfersCount)
        {
            CompetitionSetupService.Configuration.Capacity = (short)golfersCount;
        }

        /// <summary>
        /// The toggle maps on to 100 percent and off to 0, and the view is told the new percentage.
        /// </summary>
        protected virtual void UpdateHandicap(bool enable)
        {
            CompetitionSetupService.Configuration.HandicapPercentage = (byte)(enable ? 100 : 0);
            RunOnUiThread(() => ViewManager.UpdateCompetitionFormat(CompetitionSetupService.Configuration.HandicapPercentage));
        }

        /// <summary>
        /// The value is narrowed to byte. In the default unchecked context, values above 255 wrap;
        /// for example, 300 becomes 44.
        /// </summary>
        protected virtual void UpdateHandicapValue(int handicapValue)
        {
            CompetitionSetupService.Configuration.HandicapPercentage = (byte)handicapValue;
            RunOnUiThread(() => ViewManager.UpdateCompetitionFormat(CompetitionSetupService.Configuration.HandicapPercentage));
        }
        /// <summary>
        /// Closes any open date picker, then stores whether non-admin competitors may invite.
        /// </summary>
        protected virtual void UpdateCanIviteFriendsField(bool value)
        {
            ResetCompetitionSelectDateTime();
            CompetitionSetupService.Configuration.AllowNonAdminInvites = value;
        }

        /// <summary>
        /// Puts the chosen marker on the row and stores its name. No row refresh is requested here.
        /// </summary>
        protected virtual void UpdateMaleMarker(CompetitionSelectMarkerItem item, CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse.TeeMarker marker)
        {
            item.Data = marker;

            CompetitionSetupService.Configuration.MaleTeeMarker = marker.Name;
        }

        /// <summary>
        /// Same as UpdateMaleMarker, but for the women's tee row and FemaleTeeMarker.
        /// </summary>
        protected virtual void UpdateFemaleMarker(CompetitionSelectMarkerItem item, CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse.TeeMarker marker)
        {
            item.Data = marker;

            CompetitionSetupService.Configuration.FemaleTeeMarker = marker.Name;
        }

        /// <summary>
        /// Records the format in both the service and this view model, then rebuilds the format
        /// list with the new description row. The list is sent through the view's
        /// UpdateCompFormatListAction, and nothing is sent when that action is null.
        /// </summary>
        public void UpdateGameFormat(GameFormat value)
        {
            CompetitionSetupService.SelectedGameFormat = value;
            selectedGameFormat = value;

            var result = new List<Compete.Base.Models.ViewItem>();

            result.AddRange(GameFormats);
            result.Add(GetGameFormatDescriptionItem(value));

            RunOnUiThread(() => ViewManager.UpdateCompFormatListAction?.Invoke((int)value, result));
        }

        /// <summary>
        /// Shows the chosen format's name on the format row and stores the format in the service,
        /// using Stroke when none is chosen. The row is then refreshed by its index.
        /// </summary>
        public void UpdateRoundType()
        {
            var roundTypeItem = Items.FirstOrDefault(x => x is CompetitionRoundTypeItem);
            var itemPos = Items.IndexOf(roundTypeItem);

            ((CompetitionRoundTypeItem)roundTypeItem).SelectedRoundType = selectedGameFormat?.GetName();
            CompetitionSetupService.SelectedGameFormat = selectedGameFormat ?? GameFormat.Stroke;

            RunOnUiThread(() => ViewManager.UpdateRowData(itemPos));
        }

        /// <summary>
        /// The fee toggle also drives the payout: enabling selects Standard and disabling selects
        /// PaymentNone. Either way, the fee amount is reset to 0.
        /// </summary>
        protected virtual void UpdateEntryFee(bool enable)
        {
            UpdateEntryFeeItem(enable);
            UpdatePayoutItem(enable ? PaymentType.Standard : PaymentType.PaymentNone);
        }

        /// <summary>
        /// Sets the fee row's toggle and always resets its amount to 0.0 before refreshing that
        /// row.
        /// </summary>
        protected virtual void UpdateEntryFeeItem(bool enable)
        {
            var entryFeeItem = Items.FirstOrDefault(x => x is CompetitionEntryFeeItem) as CompetitionEntryFeeItem;

            if (entryFeeItem != null)
            {
                var itemPos = Items.IndexOf(entryFeeItem);
                entryFeeItem.EntryFeeEnable = enable;
                entryFeeItem.EntryFee = 0.0;
                RunOnUiThread(() => ViewManager.UpdateRowData(itemPos));
            }
        }

        /// <summary>
        /// Choosing a payout also drives the fee row: Standard turns the fee on and any other type
        /// turns it off, and the amount is reset to 0 in both cases.
        /// </summary>
        public void UpdatePayout(PaymentType value)
        {
            UpdatePayoutItem(value);
            UpdateEntryFeeItem(value == PaymentType.Standard);
        }

        /// <summary>
        /// Shows the payment type's name on the payout row. The configuration's PaymentType is
        /// written only when that row exists.
        /// </summary>
        protected virtual void UpdatePayoutItem(PaymentType value)
        {
            var payoutItem = Items.FirstOrDefault(x => x is CompetitionPayoutItem) as CompetitionPayoutItem;

            if (payoutItem != null)
            {
                var itemPos = Items.IndexOf(payoutItem);
                payoutItem.SelectedPayout = value.GetName();
                CompetitionSetupService.Configuration.PaymentType = value;
                RunOnUiThread(() => ViewManager.UpdateRowData(itemPos));
            }
        }

        /// <summary>
        /// Wraps a value as a clickable selectable item, with the given id and label and the click
        /// handler to run when it is chosen.
        /// </summary>
        internal static SelectableItem<T> MakeSelectableItem<T>(int id, string label, T data, Action clickHandler)
        {
            return new SelectableItem<T>()
            {
                Id = id,
                Label = label,
                Data = data,
                Clickable = true,
                Click = clickHandler
            };
        }

        #endregion
    }
}
