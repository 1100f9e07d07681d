/*
 * Drives the round-setup screen. It seeds each setup row from a round configuration, loads the
 * signed-in golfer's profiles, the course detail and the tee markers through services, and
 * rebuilds the card items that the view manager renders. Each selection property writes to its
 * row's Data only when the configuration marks that field editable. Editable flags decide which
 * rows are clickable and decorated, and hidden flags decide which rows appear. A load checks
 * authentication, then checks for an active round, then fetches profiles, course and tees, then
 * rebuilds, and course, handicap and golfer changes trigger further rebuilds. Before a round
 * starts, the chosen values are copied into the shared setup service and the round settings.
 */
using CyleRa.Compete.CoursePlay.Interfaces;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.Alerts.Models;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.Services.GraphApi.Util;
using CyleRa.Compete.Services.ScoringEngine.Interfaces;
using CyleRa.Compete.Util;
using CyleRa.Mobile.Models.Enumerations;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Social.Media;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Social.ViewModels.ProfileScreen;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;
using CyleRa.Compete.Services.Analytics.Util;
using CyleRa.Services.Graph.Abstractions.V1.Models;
using Cylera.Mobile.Services.Authentication.Models;

namespace CyleRa.Compete.CoursePlay.ViewModels
{
    /// <summary>
    /// Builds on the base flow view model, which supplies FlowViewManager, RoundSetupService,
    /// RoundScoringService, CanStartRound/CanContinueSetup hooks and the StartRound/ContinueSetup
    /// actions used below.
    /// </summary>
    public class RoundSetupViewModel : RoundSetupFlowViewModel
    {
        /// <summary>
        /// The as-cast yields null when the base flow manager does not implement
        /// IRoundSetupViewManager, so every ViewManager call here depends on the constructor having
        /// received one.
        /// </summary>
        protected new IRoundSetupViewManager ViewManager => FlowViewManager as IRoundSetupViewManager;

        /// <summary>
        /// Same as-cast pattern; SaveRoundSetupState writes through this, so the service passed in
        /// must implement ICompeteRoundSetupService.
        /// </summary>
        protected ICompeteRoundSetupService CompeteRoundSetupService => RoundSetupService as ICompeteRoundSetupService;
        /// <summary>
        /// Source of per-field defaults plus the Editable and Hidden flags consulted by the setters
        /// and by BuildRoundSetupItems.
        /// </summary>
        protected IRoundConfiguration RoundConfig { get; }

        protected IAuthenticationService AuthService { get; }
        protected ICustomerProfileService ProfileService { get; }

        protected IBitmapPhotoRepository PhotoRepository { get; }
        protected IRoundSettingsService RoundSettingsService { get; }

        protected IGolfCoursesService CoursesService { get; }

        /// <summary>
        /// UserProfile and SocialProfile are filled together by GetSocialProfile; UserProfile
        /// supplies gender for tee choice and the handicap shown in the confirmation row.
        /// </summary>
        public UserProfile UserProfile { get; protected set; }
        public CustomerBase SocialProfile { get; protected set; }
        /// <summary>
        /// TeeDetails is the marker list of the selected course; GolferProfiles holds guest golfers
        /// only, since the signed-in golfer is added separately as captain.
        /// </summary>
        public IList<TeeMarker> TeeDetails { get; protected set; }
        public IList<CustomerBase> GolferProfiles { get; protected set; }

        public IList<ViewItem> RoundSetupItems { get; protected set; }

        public string TitleText => TextResource.RoundSetup;
        public string PrimaryActionText => TextResource.StartRound;
        public bool PrimaryActionEnabled => CanStartRound;
        public bool PrimaryActionHidden => false;
        public string SecondaryActionText => TextResource.AddGames;
        /// <summary>
        /// The secondary action is enabled only when the round could also start and at least one
        /// guest golfer has been added.
        /// </summary>
        public bool SecondaryActionEnabled => PrimaryActionEnabled && CanContinueSetup;
        public bool SecondaryActionHidden => !CanContinueSetup;

        /// <summary>
        /// Each row item stores its current value in Data, and the selection properties below read
        /// and write through these items, so the displayed row and the view model never disagree.
        /// </summary>
        protected SetupCardItem RoundCardItem { get; }
        protected SetupCourseItem CourseItem { get; }
        protected SetupRoundTypeItem RoundTypeItem { get; }
        protected SetupStartingHoleItem StartingHoleItem { get; }
        protected SetupTeeMarkerItem TeeMarkerItem { get; }
        protected SetupScoringTypeItem ScoringTypeItem { get; }
        protected SetupHandicapScoringItem HandicapScoringItem { get; }
        protected SetupAutoScoringItem AutoScoringItem { get; }
        protected SetupManageGolfersItem RoundGolfersItem { get; }

        /// <summary>
        /// The course Id used to determine what would be selected.
        /// </summary>
        protected int? CourseId => SelectedCourse?.CourseId ?? RoundConfig.SelectedCourseId ?? RoundSetupService.SelectedGolfCourse?.CourseId;

        /// <summary>
        /// The number of holes in the golf course.
        /// </summary>
        /// <value>The hole count.</value>
        public int HoleCount => SelectedCourse?.HoleCount ?? 0;

        /// <summary>
        /// Gets or sets the selected course.
        /// </summary>
        /// <value>The selected course.</value>
        public CourseItem SelectedCourse
        {
            // Reads the course straight from the course row.
            get => CourseItem.Data;
            set
            {
                // When the course is not editable the new value is dropped, yet
                // OnSelectedCourseChanged still runs, so course and tees are reloaded from the
                // existing course id.
                if (RoundConfig.SelectedCourseEditable)
                {
                    CourseItem.Data = value;
                }

                // Starts an async reload of course detail and tee markers, then rebuilds the rows.
                OnSelectedCourseChanged();
            }
        }

        /// <summary>
        /// Like the other selection properties, a write is ignored unless the configuration marks
        /// the field editable; no rebuild happens here.
        /// </summary>
        public RoundType SelectedRoundType
        {
            get => RoundTypeItem.Data;
            set
            {
                if (RoundConfig.RoundTypeEditable)
                {
                    RoundTypeItem.Data = value;
                }
            }
        }

        public int SelectedStartingHole
        {
            get => StartingHoleItem.Data;
            set
            {
                if (RoundConfig.StartingHoleEditable)
                {
                    StartingHoleItem.Data = value;
                }
            }
        }

        public TeeMarker SelectedTeeMarker
        {
            get => TeeMarkerItem.Data;
            set
            {
                if (RoundConfig.SelectedTeesEditable)
                {
                    TeeMarkerItem.Data = value;
                }
            }
        }

        public GameFormat SelectedScoringType
        {
            get => ScoringTypeItem.Data;
            set
            {
                if (RoundConfig.GameFormatEditable)
                {
                    ScoringTypeItem.Data = value;
                }
            }
        }

        /// <summary>
        /// Unlike the other selections, a successful write rebuilds the rows, because the handicap
        /// confirmation row appears only while HandicapOn is true.
        /// </summary>
        public bool HandicapOn
        {
            get => HandicapScoringItem.Data;
            set
            {
                if (RoundConfig.HandicapOnEditable)
                {
                    HandicapScoringItem.Data = value;

                    NotifyHandicapValueChanged();
                }
            }
        }

        public bool AutoScoringOn
        {
            get => AutoScoringItem.Data;
            // Auto scoring has no editable flag and its row is never made clickable here, so this
            // setter is the only way the value changes.
            set => AutoScoringItem.Data = value;
        }

        /// <summary>
        /// Returns null rather than an empty list when the configuration hides golfers.
        /// </summary>
        public IList<ViewItem> GolferItems => !RoundConfig.GolfersHidden ? RoundGolfersItem.GolferItems : null;
        /// <summary>
        /// Guards AnimateHandicapFieldIfNeededAsync so the handicap switch animates at most once
        /// per view model instance.
        /// </summary>
        protected bool firstLoad = true;

        /// <summary>
        /// Each dependency not handed to the base is checked, and a null one throws
        /// ArgumentNullException before any row is created.
        /// </summary>
        public RoundSetupViewModel(IRoundSetupViewManager viewManager,
            ICompeteRoundSetupService roundSetupService,
            IRoundScoringService roundScoringService,
            IRoundConfiguration roundConfig,
            IAuthenticationService authService,
            ICustomerProfileService profileService,
            IBitmapPhotoRepository bitmapPhotoRepository,
            IRoundSettingsService roundSettingsService,
            IGolfCoursesService coursesService)
            : base(viewManager, roundSetupService, roundScoringService)
        {
            RoundConfig = roundConfig ?? throw new ArgumentNullException(nameof(roundConfig));

            AuthService = authService ?? throw new ArgumentNullException(nameof(authService));
            ProfileService = profileService ?? throw new ArgumentNullException(nameof(profileService));
            PhotoRepository = bitmapPhotoRepository ?? throw new ArgumentNullException(nameof(bitmapPhotoRepository));
            RoundSettingsService = roundSettingsService ?? throw new ArgumentNullException(nameof(roundSettingsService));
            CoursesService = coursesService ?? throw new ArgumentNullException(nameof(coursesService));

            #region Initialize Round Setup Items
            RoundCardItem = ViewItemFactory.Create<SetupCardItem>();

            // List rows get a click callback that opens the matching selection view on the UI
            // thread; RoundType, handicap, auto-scoring and golfer rows get none.
            CourseItem = ViewItemFactory.CreateForList<SetupCourseItem>(() =>
            {
                RunOnUiThread(ViewManager.ShowCourseSelectView);
            });

            RoundTypeItem = ViewItemFactory.CreateForList<SetupRoundTypeItem>();

            StartingHoleItem = ViewItemFactory.CreateForList<SetupStartingHoleItem>(() =>
            {
                RunOnUiThread(ViewManager.ShowHoleSelectView);
            });

            TeeMarkerItem = ViewItemFactory.CreateForList<SetupTeeMarkerItem>(() =>
            {
                RunOnUiThread(ViewManager.ShowTeesSelectView);
            });

            ScoringTypeItem = ViewItemFactory.CreateForList<SetupScoringTypeItem>(() =>
            {
                RunOnUiThread(ViewManager.ShowScoringSelectView);
            });

            HandicapScoringItem = ViewItemFactory.Create<SetupHandicapScoringItem>();

            AutoScoringItem = ViewItemFactory.Create<SetupAutoScoringItem>();

            RoundGolfersItem = ViewItemFactory.Create<SetupManageGolfersItem>();

            #endregion Initialize Round Setup Items

            #region Default value for Round Setup Items

            // Configuration values win; otherwise the rows default to eighteen holes, hole 1,
            // stroke play and handicap off. The round type is replaced later by
            // UpdateSupportedRoundTypes.
            RoundTypeItem.Data = RoundConfig.RoundType ?? RoundType.EighteenHoles;

            StartingHoleItem.Data = RoundConfig.StartingHole ?? 1;

            // Tees start empty and are picked by UpdateSelectedTees once the course's markers
            // load, so CanStartRound stays false until then.
            TeeMarkerItem.Data = null;

            ScoringTypeItem.Data = RoundConfig.GameFormat ?? GameFormat.Stroke;

            HandicapScoringItem.Data = RoundConfig.HandicapOn ?? false;

            AutoScoringItem.Data = false;
            #endregion Default value for Round Setup Items
        }

        /// <summary>
        /// A round needs both a course and a tee marker; the other rows always hold defaults.
        /// </summary>
        protected override bool CanStartRound => SelectedCourse != null && SelectedTeeMarker != null;
        /// <summary>
        /// A null GolferProfiles makes the lifted comparison false, so setup cannot continue
        /// without guests.
        /// </summary>
        protected override bool CanContinueSetup => GolferProfiles?.Count > 0;

        /// <summary>
        /// Copies the current selections into the shared setup service before the round starts; the
        /// competition is cleared, and the handicap becomes a percentage of either 100 or 0.
        /// </summary>
        protected async override Task SaveRoundSetupState()
        {
            CompeteRoundSetupService.SelectedCompetition = null;
            CompeteRoundSetupService.SelectedGolfCourse = SelectedCourse.Data;
            CompeteRoundSetupService.SelectedMarker = SelectedTeeMarker;
            CompeteRoundSetupService.StartingHole = SelectedStartingHole;
            CompeteRoundSetupService.HandicapPercentage = HandicapOn ? 100 : 0;
            CompeteRoundSetupService.GuestGolfers = GolferProfiles;

            // Persists the auto-scoring choice through the settings service's operation callback
            // rather than the setup service.
            await RoundSettingsService.PerformOperation(roundSettings =>
            {
                roundSettings.AutoScoringEnabled = AutoScoringOn;
            });
        }

        #region Screen Display
        /// <summary>
        /// Every activation reloads without forcing fetches, so cached course and tee data are
        /// reused when nothing changed.
        /// </summary>
        public override void ViewActivated()
        {
            base.ViewActivated();

            Refresh();
        }

        public void Refresh()
        {
            ReloadView(false);
        }

        /// <summary>
        /// A null profile passes a null avatar URI to the photo repository.
        /// </summary>
        public string GetGolferPhotoUrl(CustomerBase customerProfile)
        {
            return PhotoRepository.GetPhotoWebUrl(customerProfile?.AvatarUri);
        }

        public void PerformPrimaryAction()
        {
            StartRound();
        }

        public void PerformSecondaryAction()
        {
            ContinueSetup();
        }

        /// <summary>
        /// When golfers are not editable the list is left untouched, but the add-golfers analytics
        /// event is still reported.
        /// </summary>
        public void SetGolfers(IList<CustomerBase> golferProfiles)
        {
            if (RoundConfig.GolfersEditable)
            {
                GolferProfiles = golferProfiles;

                RefreshRoundSetupItems();
            }

            AnalyticsFactory.ReportCasualAddGolfers();
        }

        /// <summary>
        /// Removes from the existing list in place and rebuilds only when the golfer is actually
        /// present; the analytics event fires either way.
        /// </summary>
        public void RemoveGolfer(CustomerBase golferProfile)
        {
            if (golferProfile != null && (GolferProfiles?.Contains(golferProfile) ?? false))
            {
                GolferProfiles.Remove(golferProfile);

                RefreshRoundSetupItems();
            }

            AnalyticsFactory.ReportCasualRemoveGolfer();
        }

        /// <summary>
        /// Runs inside the base loading task, so the loading indicator covers the whole sequence.
        /// </summary>
        protected void ReloadView(bool forceFetch = false)
        {
            ExecuteLoadingTask(async () =>
           {
               var isAuthenticated = await AuthService.IsAuthenticated();
               if (isAuthenticated)
               {
                   var isScoringRound = await RoundScoringService.IsScoringRound();
                   if (isScoringRound)
                   {
                       // An active scoring round skips setup entirely and sends the user to that
                       // round.
                       RunOnUiThread(ViewManager.ContinueToActiveRoundView);
                   }
                   else
                   {
                       // The order matters: tee details read SelectedCourse, and tee choice reads
                       // UserProfile's gender, so profiles and course must load first.
                       await GetSocialProfile(forceFetch);
                       await GetSelectedCourse(forceFetch);
                       await GetTeeDetails(forceFetch);

                       RefreshRoundSetupItems();
                   }
               }
               else
               {
                   RunOnUiThread(ViewManager.OnNotAuthenticated);
               }
           });
        }

        /// <summary>
        /// Triggered by the SelectedCourse setter. Clearing the tee marker first (when tees are
        /// editable) keeps markers from the old course from surviving the switch.
        /// </summary>
        protected void OnSelectedCourseChanged()
        {
            ExecuteLoadingTask(async () =>
            {
                SelectedTeeMarker = null;

                // Not forced, so a refetch happens only when the row's course id differs from
                // CourseId; tees are always refetched because they belong to the new course.
                await GetSelectedCourse();
                await GetTeeDetails(true);

                RefreshRoundSetupItems();
            });
        }

        /// <summary>
        /// Both profile requests run concurrently, and reading Result after WhenAll does not block.
        /// A null social profile throws, ending the rest of the load sequence in ReloadView.
        /// </summary>
        protected async Task GetSocialProfile(bool forceFetch = false)
        {
            var userProfileTask = AuthService.GetUserProfileAsync(forceFetch);
            var socialProfileTask = ProfileService.GetCustomerProfileAsync();

            await Task.WhenAll(userProfileTask, socialProfileTask);

            UserProfile = userProfileTask.Result;
            SocialProfile = socialProfileTask.Result;

            if (SocialProfile == null)
            {
                throw new BaseProfileViewModel<object>.ProfileNullException();
            }
        }

        /// <summary>
        /// Example: no course yet and configuration id 42 gives a fetch of course 42 wrapped in a
        /// CourseItem. If the fetch returns null, the previous selection is kept. If no id exists
        /// anywhere the course becomes null. The round-type list is reset in every case.
        /// </summary>
        protected virtual async Task GetSelectedCourse(bool forceFetch = false)
        {
            var selectedCourse = SelectedCourse;
            var courseId = CourseId;

            // Determine if course has changed and if fetch is forced.  - Just trying to limit API calls.
            if ((selectedCourse == null || !Equals(selectedCourse?.CourseId, courseId)) | forceFetch)
            {
                if (courseId.HasValue)
                {
                    var courseDetail = await CoursesService.GetGolfCourseDetailAsync(courseId.Value);

                    if (courseDetail != null)
                    {
                        selectedCourse = new CourseItem(courseDetail);
                    }
                }
                else
                {
                    selectedCourse = null;
                }
            }
            CourseItem.Data = selectedCourse;

            UpdateSupportedRoundTypes();
        }

        /// <summary>
        /// Tees are cached unless absent or forced. With no selected course the previous list is
        /// kept. The course detail is requested again to read its TeeMarkers.
        /// </summary>
        protected async Task GetTeeDetails(bool forceFetch = false)
        {
            var teeDetails = TeeDetails;

            if (teeDetails == null | forceFetch)
            {
                var courseId = SelectedCourse?.CourseId;

                if (courseId.HasValue)
                {
                    var courseDetails = await CoursesService.GetGolfCourseDetailAsync(courseId.Value);

                    teeDetails = courseDetails?.TeeMarkers;
                }
            }

            TeeDetails = teeDetails;

            // Revalidates the tee selection against the newly assigned list.
            await UpdateSelectedTees();
        }

        /// <summary>
        /// Chooses tees: configured male/female tees take priority, then any selection still
        /// present in TeeDetails, then a fallback from the list.
        /// </summary>
        protected Task UpdateSelectedTees()
        {
            // A marker matches when its Name equals the candidate's Name ignoring case; a null
            // TeeDetails matches nothing.
            bool IsTeesValid(TeeMarker tees)
            {
                return TeeDetails?.FirstOrDefault(x => string.Equals(x.Name, tees?.Name, StringComparison.OrdinalIgnoreCase)) != null;
            }

            var teesSelected = TeeMarkerItem.Data;

            // Handle selecting tees for Tournament game types.
            if (RoundConfig.SelectedMaleTees != null || RoundConfig.SelectedFemaleTees != null)
            {
                TeeMarker teesMale = RoundConfig.SelectedMaleTees;
                TeeMarker teesFemale = RoundConfig.SelectedFemaleTees;

                // Prefer the tees matching the golfer's gender, falling back to the other tees.
                teesSelected = (UserProfile.Gender == Mobile.Models.Enumerations.Gender.Male) ? teesMale ?? teesFemale : teesFemale ?? teesMale;
            }

            // Fallback example: with three markers the second (index 1) is chosen; with one marker
            // that one; with none, null, which keeps the Start action disabled.
            if (!IsTeesValid(teesSelected))
            {
                if (TeeDetails?.Count > 1)
                {
                    teesSelected = TeeDetails[1];
                }
                else
                {
                    teesSelected = TeeDetails?.FirstOrDefault();
                }
            }

            TeeMarkerItem.Data = teesSelected;

            // All work is synchronous; the completed task lets callers await it uniformly.
            return Task.CompletedTask;
        }
        #endregion Screen Display

        #region Manage View Items
        /// <summary>
        /// Rebuilds the row list, asks the UI to redraw on the UI thread, then starts the handicap
        /// animation without awaiting it.
        /// </summary>
        protected void RefreshRoundSetupItems()
        {
            RoundSetupItems = BuildRoundSetupItems();

            RunOnUiThread(ViewManager.UpdateUi);
            Task.Run(AnimateHandicapFieldIfNeededAsync);
        }

        /// <summary>
        /// On the first rebuild with handicap off, flips the switch on after a 600 ms delay.
        /// Because that goes through the HandicapOn setter, it applies only when the field is
        /// editable and then triggers another rebuild showing the confirmation row.
        /// </summary>
        public async Task AnimateHandicapFieldIfNeededAsync()
        {
            if (firstLoad && !HandicapOn)
            {
                // Cleared before the delay so rebuilds that happen during the wait do not start a
                // second animation.
                firstLoad = false;
                await Task.Delay(600);
                HandicapOn = true;
            }
        }

        /// <summary>
        /// Nine holes are always offered, and eighteen is offered first when the course has more
        /// than nine holes. Example: an 18-hole course gives [EighteenHoles, NineHoles] and selects
        /// eighteen; a null or 9-hole course gives [NineHoles].
        /// </summary>
        protected void UpdateSupportedRoundTypes()
        {
            var roundTypes = new List<RoundType> { RoundType.NineHoles };

            if (SelectedCourse?.HoleCount > 9)
            {
                roundTypes.Insert(0, RoundType.EighteenHoles);
            }

            RoundTypeItem.RoundTypesList = roundTypes;
            // Overwrites whatever round type was there before, including the configured default.
            RoundTypeItem.Data = roundTypes.FirstOrDefault();
        }
        #endregion

        #region Build Round Setup Views
        protected virtual IList<ViewItem> BuildRoundSetupItems()
        {
            #region Local Helper Functions
            // Editable rows are enabled, clickable and get the detail decoration; others are
            // disabled with their decoration removed.
            void SetViewItemEditable(ViewItem item, bool editable)
            {
                item.Enabled = editable;
                item.Clickable = editable;

                if (editable)
                {
                    item.SetDetailDecoration();
                }
                else
                {
                    item.ClearDecoration();
                }
            }
            #endregion Local Helper Functions

            #region Round Setup Item Prep
            SetViewItemEditable(CourseItem, RoundConfig.SelectedCourseEditable);
            SetViewItemEditable(RoundTypeItem, RoundConfig.RoundTypeEditable);
            SetViewItemEditable(StartingHoleItem, RoundConfig.StartingHoleEditable);
            SetViewItemEditable(TeeMarkerItem, RoundConfig.SelectedTeesEditable);
            SetViewItemEditable(ScoringTypeItem, RoundConfig.GameFormatEditable);
            SetViewItemEditable(HandicapScoringItem, RoundConfig.HandicapOnEditable);

            // These are not editable in base Round Setup
            RoundTypeItem.Clickable = false;
            RoundTypeItem.ClearDecoration();

            HandicapScoringItem.Clickable = false;
            HandicapScoringItem.ClearDecoration();

            AutoScoringItem.Clickable = false;
            AutoScoringItem.ClearDecoration();
            #endregion Round Setup Item Prep

            #region Round Setup Card
            // Row order on the card is course, round type, tees, starting hole, scoring type,
            // handicap, confirmation, auto scoring.
            var tempSetupItems = new List<ViewItem>();

            var isCourseSelected = SelectedCourse != null;

            if (!RoundConfig.SelectedCourseHidden)
            {
                tempSetupItems.Add(CourseItem);
            }

            if (!RoundConfig.RoundTypeHidden)
            {
                tempSetupItems.Add(RoundTypeItem);
            }

            // Tees and starting hole are meaningful only for a chosen course, so they are omitted
            // until one is selected.
            if (!RoundConfig.SelectedTeesHidden && isCourseSelected)
            {
                tempSetupItems.Add(TeeMarkerItem);
            }

            if (!RoundConfig.StartingHoleHidden && isCourseSelected)
            {
                tempSetupItems.Add(StartingHoleItem);
            }

            if (!RoundConfig.GameFormatHidden)
            {
                tempSetupItems.Add(ScoringTypeItem);
            }


            if (!RoundConfig.HandicapOnHidden)
            {
                tempSetupItems.Add(HandicapScoringItem);
            }

            // The confirmation row depends only on HandicapOn, so it appears even when the
            // handicap row itself is hidden; a missing profile shows a handicap of 0.
            if (HandicapOn)
            {
                tempSetupItems.Add(new HandicapConfirmationItem
                {
                    Clickable = true,
                    Click = () =>
                    {
                        RunOnUiThread(ViewManager.ShowHandicapEditView);
                    },
                    Decoration = ViewItem.DecorationStyle.Informative,
                    HandicapValue = UserProfile?.Handicap ?? 0,
                    DescriptionText = TextResource.HandicapConfirmationMessage
                }); 
            }

            // Auto scoring is always added, so the round card never has zero rows.
            tempSetupItems.Add(AutoScoringItem);

            RoundCardItem.RoundSetupItems = tempSetupItems;
            // The header image comes from the wrapped course detail and is null when no course is
            // selected.
            RoundCardItem.CourseImageUrl = SelectedCourse?.Value?.GolfFacilityImageMedium;
            #endregion Round Setup Card

            #region Manage Golfers
            var tempGolferItems = new List<ViewItem>();

            // The signed-in golfer is always listed first, as captain, and has no click action.
            if (SocialProfile != null)
            {
                tempGolferItems.Add(new SetupGolferItem
                {
                    Data = SocialProfile,
                    UserPhotoUrl = GetGolferPhotoUrl(SocialProfile),
                    IsCaptain = true,
                });
            }

            if (GolferProfiles != null)
            {
                // Each guest row opens the removal sheet when tapped, but only if golfers are
                // editable.
                var golferItems = GolferProfiles?.Select(x => new SetupGolferItem
                {
                    Data = x,
                    UserPhotoUrl = GetGolferPhotoUrl(x),
                    Clickable = RoundConfig.GolfersEditable,
                    Click = () => RunOnUiThread(() => { OnGolferProfileSelected(x); })
                });

                tempGolferItems.AddRange(golferItems);
            }

            // Add the Add golfer item
            tempGolferItems.Add(new SetupAddGolferItem
            {
                Clickable = RoundConfig.GolfersEditable,
                Click = () =>
                {
                    RunOnUiThread(ViewManager.ShowAddGolfPlayerView);
                }
            });

            RoundGolfersItem.GolferItems = tempGolferItems;
            #endregion Manage Golfers

            var roundItems = new List<ViewItem>();

            // Determine if round setup card displays.
            if (RoundCardItem.RoundSetupItems?.Count > 0)
            {
                roundItems.Add(RoundCardItem);
            }

            // Determine if manage golfers card displays.
            if (RoundGolfersItem.GolferItems?.Count > 0 && !RoundConfig.GolfersHidden)
            {
                roundItems.Add(RoundGolfersItem);
            }

            return roundItems;
        }

        /// <summary>
        /// Rebuilds so the handicap confirmation row is added or removed to match the new value.
        /// </summary>
        protected void NotifyHandicapValueChanged()
        {
            RefreshRoundSetupItems();
        }

        /// <summary>
        /// Shows a sheet titled with the golfer's name; the destructive action removes that golfer
        /// and rebuilds, and cancel leaves everything unchanged.
        /// </summary>
        protected void OnGolferProfileSelected(CustomerBase golferProfile)
        {
            var alert = new Alert
                .Builder()
                .SetStyle(AlertStyle.Sheet)
                .SetTitle(golferProfile?.GetName())
                .SetMessage(TextResource.RemoveGolferCopy)
                .AddAction(TextResource.RemoveGolfer, AlertActionStyle.Destructive, a =>
                {
                    RemoveGolfer(golferProfile);
                })
                .AddAction(TextResource.DialogActionCancel, AlertActionStyle.Cancel)
                .Build();

            PresentAlert(alert);
        }
        #endregion
    }
}
