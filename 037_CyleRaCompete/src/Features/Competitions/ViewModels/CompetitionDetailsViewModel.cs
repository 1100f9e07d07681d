/*
 * Drives a competition details screen. It fetches the competition, the signed-in user's profiles,
 * any invite and the actions that user may take, then turns them into an ordered list of display
 * rows plus one primary button and hands both to the view manager on the UI thread. Work runs on
 * background tasks started by Load and by the join, confirm, leave and cancel handlers, and the
 * confirm, leave and cancel flows end by reloading so the rows are rebuilt from fresh data. Flags
 * shared between methods carry a join interrupted by login or by profile editing over to the next
 * LoadAsync, which resumes it. The permitted-action flags decide which status bar items, share
 * rows and primary button appear.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.Compete.Alerts.Models;
using CyleRa.Compete.Alerts.Util;
using CyleRa.Compete.Competitions.Util;
using CyleRa.Compete.CoursePlay.Util;
using CyleRa.Compete.Services.Analytics.Util;
using CyleRa.Compete.Services.Competitions.Interfaces;
using CyleRa.Compete.Services.Competitions.Models;
using CyleRa.Compete.Services.Competitions.Util;
using CyleRa.Compete.Services.CoursePlay.Util;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Util;
using CyleRa.Services.Graph.Abstractions.V2.Contracts.Competition;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;
using CyleRa.Social.Services;
using CyleRa.Social.ViewModels.Utils;
using Xamarin.Essentials;
using CyleRa.Compete.Base.ViewModels;
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;
using CyleRa.Social.Media;
using CyleRa.Compete.Services.GraphApi.Util;
using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Social.Model;

namespace CyleRa.Compete.Features.Competitions.ViewModels
{
    /// <summary>
    /// Keeps the loaded CompetitionMetadata and the permitted actions as the single source for
    /// every builder and tap handler. Most handlers read Competition directly, so they need a
    /// completed load before they run.
    /// </summary>
    public class CompetitionDetailsViewModel : BaseViewModel
    {
        /// <summary>
        /// Rows for the join confirmation sheet. LoadAsync builds them only on its signed-in path,
        /// and the join, code check and edit-profile return flows reuse them, so they stay null
        /// until an authenticated load has finished.
        /// </summary>
        protected List<BaseJoinCompItem> joinCompItems;

        /// <summary>
        /// Header image used when the course has no medium facility image or there is no course.
        /// </summary>
        protected readonly string defaulCourseImage = CompetitionUtil.DefaulCourseImage;

        /// <summary>
        /// Set when a join attempt sends the user to login. The next LoadAsync clears it and
        /// restarts the join if the user is now signed in and has no entry.
        /// </summary>
        protected bool isBackFromLoginOnJoin = false;
        /// <summary>
        /// Set by ShowEditProfile. The next LoadAsync clears it and pushes the rebuilt join rows to
        /// the view, so the sheet reflects the reloaded profile.
        /// </summary>
        protected bool isBackFromEditProfile = false;
        /// <summary>
        /// Result of the invite check in LoadAsync. It lets a user join a private or unlisted
        /// competition without typing the code, and it unlocks the password and Invite Golfers rows
        /// through PrivateCompEnableActions.
        /// </summary>
        protected bool hasValidInvite = false;
        /// <summary>
        /// Sign-in state cached by the latest LoadAsync and read by PrivateCompEnableActions.
        /// JoinCompetitionAsync asks the service again instead of relying on it.
        /// </summary>
        protected bool isAuthenticated = false;

        protected ICompetitionDetailsViewManager ViewManager { get; set; }
        protected IAuthenticationService AuthenticationService { get; set; }
        protected ISocialProfileService SocialProfileService { get; set; }
        protected IBitmapPhotoRepository PhotoRepository { get; set; }

        protected ICompetitionEntriesService EntriesService { get; set; }
        protected ICompetitionInvitesService InvitesService { get; set; }
        protected ICompetitionDetailsService CompetitionsService { get; set; }

        /// <summary>
        /// Replaced on every successful LoadAsync. The shortcut properties below return null until
        /// the first load succeeds.
        /// </summary>
        public CompetitionMetadata CompetitionDetails { get; protected set; }
        /// <summary>
        /// Holds the service's flags for signed-in users. Guests get only Join, and only while
        /// entries are open; otherwise the value is None.
        /// </summary>
        public CompetitionAction PermittedUserActions { get; protected set; }

        public CompetitionDetail Competition => CompetitionDetails?.Competition;
        public CompetitionDivisionSummary Division => CompetitionDetails?.Division;
        public CompetitionDivisionEntry UserEntry => CompetitionDetails?.CurrentUserEntry;
        public GolfCourse GolfCourse => CompetitionDetails?.GolfCourse;

        public string JoinConfirmationEndDateFormat
        {
            get
            {
                // The ## marker is copied unchanged by the DateTime formatter and swapped for the
                // word afterwards, because a t typed directly would be read as the AM/PM
                // designator. An end of 5 June at 15:00 gives Jun 5 ## 3 PM, which becomes Jun 5
                // at 3 PM.
                return string.Format("{0:MMM d ## h tt}", Competition.GetEndTime()).Replace("##", "at");
            }
        }

        /// <summary>
        /// For a competition titled Spring Cup ending at that time, this reads: You are registered
        /// for Spring Cup. Be sure to complete your round by Jun 5 at 3 PM.
        /// </summary>
        public string JoinConfirmationMessage => "You are registered for " + $"{Competition.Title}" + ". " + "Be sure to complete your round by " + JoinConfirmationEndDateFormat + ".";

        public bool JoinConfirmationHideBookCourse
        {
            get
            {
                // True when the course cannot be booked directly: there is no course, the facility
                // id is missing or zero, compete is not enabled, or the course is closed.
                // BookThisCourseForCompetition then falls back to a general tee-time search.
                return (GolfCourse == null || GolfCourse.CyleRaFacilityId == null || GolfCourse.CyleRaFacilityId == 0 || GolfCourse.IsCompeteEnabled == false) || !GolfCourse.IsCourseOpen;
            }
        }

        public CompetitionDetailsViewModel(ICompetitionDetailsViewManager viewManager,
                                           IAuthenticationService authenticationService,
                                           ISocialProfileService socialProfileService,
                                           ICompetitionDetailsService competitionsService,
                                           ICompetitionEntriesService entriesService,
                                           ICompetitionInvitesService invitesService,
                                           IBitmapPhotoRepository photoRepository) : base(viewManager)
        {
            // Every dependency is required. A null one throws here at construction instead of
            // failing later inside a background task.
            ViewManager = viewManager ?? throw new ArgumentNullException(nameof(viewManager));
            AuthenticationService = authenticationService ?? throw new ArgumentNullException(nameof(authenticationService));
            SocialProfileService = socialProfileService ?? throw new ArgumentNullException(nameof(socialProfileService));
            CompetitionsService = competitionsService ?? throw new ArgumentNullException(nameof(competitionsService));
            EntriesService = entriesService ?? throw new ArgumentNullException(nameof(entriesService));
            InvitesService = invitesService ?? throw new ArgumentNullException(nameof(invitesService));
            PhotoRepository = photoRepository ?? throw new ArgumentNullException(nameof(photoRepository));
        }

        public void Initialize()
        {
            // Clears the flag that ConfirmJoinCompetitionAsync raises after a successful entry.
            ViewManager.ShowRegistrationModal = false;
        }

        public void Load()
        {
            // Returns immediately while LoadAsync runs on the thread pool. That is why every view
            // call inside LoadAsync is wrapped in RunOnUiThread, and why its errors are caught
            // inside it.
            Task.Run(LoadAsync);
        }

        protected async Task LoadAsync()
        {
            // IsLoading is cleared after the try/catch, so it drops on both success and failure.
            IsLoading = true;
            try
            {
                // Sign-in state is read first because it decides which data is fetched here and,
                // later, what PrivateCompEnableActions returns.
                isAuthenticated = await AuthenticationService.IsAuthenticated();

                // Every later step reads this metadata, so it is fetched before any of the
                // profile-dependent work.
                CompetitionDetails = await CompetitionsService.GetCompetitionDetailsAsync((int)ViewManager.CompetitionId, true, 10);

                UserProfile userProfile = null;
                SocialProfile socialProfile = null;
                CompetitionAction userActions = CompetitionAction.None;

                if (isAuthenticated)
                {
                    // Both profiles are requested together and awaited with WhenAll, so reading
                    // Result below does not block.
                    Task<UserProfile> getUserProfileTask = AuthenticationService.GetUserProfileAsync(false);
                    Task<SocialProfile> getSocialProfileTask = SocialProfileService.GetSocialProfile(false);

                    await Task.WhenAll(getUserProfileTask, getSocialProfileTask);

                    userProfile = getUserProfileTask.Result;
                    socialProfile = getSocialProfileTask.Result;

                    // The join rows need both profiles, so they are built only on this signed-in
                    // path.
                    joinCompItems = BuildJoinCompetitionDetailsItems(Competition, socialProfile, userProfile);
                    // The invite check must finish before the rows are built, because
                    // PrivateCompEnableActions reads hasValidInvite.
                    hasValidInvite = await InvitesService.HasCompetitionInviteAsync(Competition.CompetitionId);

                    // When the user profile is missing, a null guid is passed to the service.
                    CompetitionAction availableActions = await CompetitionsService.GetAvailableActions(CompetitionDetails, userProfile?.Guid);

                    userActions = availableActions;
                }
                else
                {
                    // A guest is offered Join only while the competition accepts entries, so
                    // tapping it can lead to login. Every other action stays off for guests.
                    if (CompetitionDetails.Competition?.IsAcceptingEntries() == true)
                    {
                        userActions = CompetitionAction.Join;
                    }
                }
                PermittedUserActions = userActions;

                // The rows and the primary button are built on this background thread, and only
                // the handoff to the view runs on the UI thread.
                List<BaseCompDetailItem> itemsList = BuildCompetitionDetailsItems(CompetitionDetails, userProfile, userActions);
                CompetitionDetailActionButtonItem primaryActionBtn = BuildPrimaryCompetitionButton(CompetitionDetails, userProfile, userActions);

                RunOnUiThread(() =>
                {
                    this.ViewManager.CompetitionDetailResponse(itemsList, primaryActionBtn);
                });

                // These post-load steps run after the rows are handed over, so a resumed join or
                // an alert sees the fresh CompetitionDetails.
                if (isBackFromLoginOnJoin)
                {
                    isBackFromLoginOnJoin = false;
                    // The join continues only if login succeeded and the reloaded data shows no
                    // entry for this user.
                    if (isAuthenticated && UserEntry == null)
                    {
                        JoinCompetitionAction();
                    }
                }

                // A one-shot request from the view manager. It is cleared at once so a later
                // reload does not show the alert again, and the back stack is marked for clearing.
                if ((ViewManager.JoinRecentCreatedCompModal == true))
                {
                    ViewManager.JoinRecentCreatedCompModal = false;
                    ViewManager.ClearBackStack = true;

                    // Join in this alert goes through JoinCompetitionAlertAction, which is the
                    // same path the Join buttons use.
                    Alert alert = new Alert.Builder()
                        .SetTitle("Your competition has been created")
                        .SetMessage("To participate in the competition please tap Join below.")
                        .AddAction("Not Now", AlertActionStyle.Cancel, null)
                        .AddAction("Join", AlertActionStyle.Default, JoinCompetitionAlertAction)
                        .Build();

                    PresentAlert(alert);
                }

                // The join sheet is refreshed with joinCompItems, which this load has just rebuilt
                // from freshly fetched profiles when the user is signed in.
                if (isBackFromEditProfile)
                {
                    isBackFromEditProfile = false;

                    RunOnUiThread(() =>
                    {
                        var viewModel = joinCompItems;
                        ViewManager.UpdateJoinCompetitionModel(viewModel);
                    });
                }
            }
            catch (Exception error)
            {
                // Errors go through the overridden HandleError, which gives a missing competition
                // its own alert.
                HandleError(error);
            }
            IsLoading = false;
        }

        public void BookThisCourseForCompetition()
        {
            string url = "https://www.cylera.example/";
            string finalUrl = string.Empty;

            // daysOut stays 0 when the competition has already started.
            int daysOut = 0;
            DateTime now = DateTime.Now;

            DateTime startTime = Competition.GetStartTime();
            if (startTime > now)
            {
                // Both times are cut to midnight so that partial days do not truncate. From Tue
                // 10:00 to a Fri 08:00 start is 2.9 days, which the int cast would make 2, while
                // the two dates give exactly 3.
                now = now.Date;
                startTime = startTime.Date;
                daysOut = (int)(startTime - now).TotalDays;
            }
            // Without a bookable course, a general nearby search opens, with the day offset added
            // only when it is above 0. Otherwise the course's own facility search opens with the
            // offset, which may be 0.
            if (JoinConfirmationHideBookCourse)
            {
                finalUrl = url + "tee-times/search#radius=25&sortby=Facilities.Distance.0";
                if (daysOut > 0)
                {
                    finalUrl += $"&mobileq={daysOut}+days+out";
                }
            }
            else
            {
                finalUrl = $"{url}tee-times/facility/{GolfCourse.CyleRaFacilityId}/search/#daysout={daysOut}";
            }

            RunOnUiThread(() =>
            {
                ViewManager.OpenUrl(finalUrl);
            });
        }

        public void InviteFriendsToCompetition()
        {
            RunOnUiThread(() =>
            {
                // Invites target the first division, so the competition must have at least one.
                ViewManager.ShowInviteFriends(Competition.CompetitionId, Competition.Divisions[0].DivisionId);
            });
        }

        public void AddCompetitionToCalendar()
        {
            RunOnUiThread(ViewManager.AddCompetitionToCalendar);
        }

        protected void JoinCompetitionAlertAction(AlertAction obj)
        {
            // The alert argument is ignored, and joining runs the same flow as the buttons.
            JoinCompetitionAction();
        }

        /// <summary>
        /// Builds the join confirmation sheet in this order: an optional handicap row, a gender
        /// row, and a row with Edit and Confirm &amp; Join buttons.
        /// </summary>
        protected virtual List<BaseJoinCompItem> BuildJoinCompetitionDetailsItems(CompetitionDetail competition,
                                                                                  Cylera.Social.Model.SocialProfile socialProfile,
                                                                                  UserProfile userProfile)
        {
            List<BaseJoinCompItem> arrayList = new List<BaseJoinCompItem>();

            // MARK: - HCP
            if (competition.IsHandicapEnabled() == true)
            {
                // The handicap row appears only for handicap competitions. With no user profile
                // the null-propagating reads leave the handicap text null, and a missing avatar
                // URL is passed as an empty string.
                JoinCompHCPItem hcpObj = new JoinCompHCPItem
                {
                    DescriptionText = $"Your handicap is set to {userProfile?.Handicap.HandicapText()}. If this is incorrect, please update this in your profile settings.",
                    FullName = socialProfile?.FormatFullName(),
                    Initials = socialProfile?.FormatNameInitials(),
                    Handicap = userProfile?.Handicap.HandicapText(),
                    ImageUrl = PhotoRepository.GetPhotoWebUrl(socialProfile?.AvatarUrl ?? string.Empty)
                };
                arrayList.Add(hcpObj);
            }

            // MARK: - Gender
            JoinCompGenderItem genderObj = new JoinCompGenderItem
            {
                TitleText = "Gender",
                SubTitleText = $"Your gender is set to {userProfile?.Gender}. If this is incorrect, please update this in your profile settings.",
                Gender = userProfile?.Gender?.ToString(),
                Enabled = true
            };
            // The gender row is always added and enabled, whatever the competition type.
            arrayList.Add(genderObj);

            // MARK: - Actions
            JoinCompBtnActionItem actionObj = new JoinCompBtnActionItem
            {
                Action1Text = "Edit",
                Action2Text = "Confirm & Join",
                ActionBtn1 = () => ShowEditProfile(),
                ActionBtn2 = () => ConfirmJoinCompetition()
            };
            // Edit marks the return from profile editing so the next load refreshes this sheet.
            // Confirm & Join posts the entry in the background.
            arrayList.Add(actionObj);

            return arrayList;
        }

        /// <summary>
        /// Builds the detail rows in display order: header, status bar, full notice, course, fee,
        /// format, spacer, registrations, share, invite button, spacer, host, then notes. The
        /// registration count reads the division without a fallback, so the metadata must carry
        /// one.
        /// </summary>
        protected virtual List<BaseCompDetailItem> BuildCompetitionDetailsItems(CompetitionMetadata competitionDetails,
                                                                                UserProfile userProfile,
                                                                                CompetitionAction userActions)
        {
            CompetitionDetail competition = competitionDetails.Competition;
            CompetitionDivisionSummary division = competitionDetails.Division;
            GolfCourseDetail golfCourse = competitionDetails.GolfCourse;
            CompetitionDivisionEntry currentUserEntry = competitionDetails.CurrentUserEntry;
            IList<CompetitionDivisionEntry> otherEntries = competitionDetails.OtherEntries;

            List<BaseCompDetailItem> arrayList = new List<BaseCompDetailItem>();

            // - Header
            bool isCreatedByMe = competition.IsCreatedBy(userProfile?.Guid);
            bool hasValidDivEntry = competitionDetails.HasValidDivisionEntry();
            bool hasStarted = competition.HasStarted();
            CompetitionVisibility visibility = competition.CompetitionVisibility;
            // A missing division counts as not full.
            bool isDivAtCapacity = division?.IsAtCapacity() ?? false;

            // The dates render like Fri, Jun 5 - Sun, Jun 7 and the hours like 08:00 AM - 06:00
            // PM. The image comes from the stored CompetitionDetails course, with the default
            // image as fallback.
            CompetitionDetailHeaderItem headerItem = new CompetitionDetailHeaderItem
            {
                CourseImageUrl = GolfCourse?.GolfFacilityImageMedium ?? defaulCourseImage,
                CompetitionName = competition.Title,
                Dates = string.Format("{0:ddd, MMM d} - {1:ddd, MMM d}", competition.GetStartTime(), competition.GetEndTime()),
                Hours = string.Format("{0:hh:mm tt} - {1:hh:mm tt}", competition.GetStartTime(), competition.GetEndTime()),
                ActionText = string.Empty,
                Visibility = visibility,
                CompetitionImageUrl = competition?.SponsorshipCampaign?.LogoUrl
            };
            // Only the creator gets an edit action on the header.
            if (isCreatedByMe)
            {
                headerItem.EditAction = ModifyCompetitionAction;
            }
            arrayList.Add(headerItem);

            // - Actions
            List<BaseCompDetailStatusBarItem> actionList = new List<BaseCompDetailStatusBarItem>();

            // more
            CompDetailStatusBarMoreItem moreItem = new CompDetailStatusBarMoreItem
            {
                ActionText = "More",
                Icon = CompDetailStatusBarIcon.More,
                MoreItems = new List<BaseCompDetailStatusBarItem>()
            };

            // leaderboard
            BaseCompDetailStatusBarItem leaderboardItem = new BaseCompDetailStatusBarItem
            {
                ActionText = "Leaderboard",
                Icon = CompDetailStatusBarIcon.Leaderboard,
                Action = () => { },
                State = CompDetailStatusBarItemState.Disable
            };
            // Leaderboard stays a disabled no-op until the competition has started.
            if (hasStarted == true)
            {
                leaderboardItem.Action = () => ShowLeaderboardAction(competition);
                leaderboardItem.State = CompDetailStatusBarItemState.Active;
            }
            // Each status bar item goes through AddItemToStatusBarList, which moves anything after
            // the third item into More.
            AddItemToStatusBarList(actionList, moreItem, leaderboardItem);

            // share
            BaseCompDetailStatusBarItem shareItem = new BaseCompDetailStatusBarItem
            {
                ActionText = "Share",
                Icon = CompDetailStatusBarIcon.Share,
                Action = () => { },
                State = CompDetailStatusBarItemState.Disable
            };
            // Share becomes active only when the Share flag is set.
            if (userActions.HasFlag(CompetitionAction.Share))
            {
                shareItem.Action = ShowShareDialog;
                shareItem.State = CompDetailStatusBarItemState.Active;
            }
            AddItemToStatusBarList(actionList, moreItem, shareItem);

            // registered
            if (hasValidDivEntry == true)
            {
                // Registered is a fixed, completed badge with a no-op action.
                BaseCompDetailStatusBarItem registeredItem = new BaseCompDetailStatusBarItem
                {
                    ActionText = "Registered",
                    Icon = CompDetailStatusBarIcon.Registered,
                    State = CompDetailStatusBarItemState.Completed,
                    Action = () => { }
                };
                AddItemToStatusBarList(actionList, moreItem, registeredItem);
            }
            // not registered
            else
            {
                BaseCompDetailStatusBarItem notRegisteredItem = new BaseCompDetailStatusBarItem
                {
                    ActionText = "Not Registered",
                    Icon = CompDetailStatusBarIcon.NotRegistered,
                    Action = () => { },
                    State = CompDetailStatusBarItemState.Disable
                };
                // The join action receives this item so JoinCompetitionAsync can set it active
                // again when it finishes.
                if (userActions.HasFlag(CompetitionAction.Join))
                {
                    notRegisteredItem.Action = () => JoinCompetitionAction(notRegisteredItem);
                    notRegisteredItem.State = CompDetailStatusBarItemState.Active;
                }
                AddItemToStatusBarList(actionList, moreItem, notRegisteredItem);
            }

            // edit competition
            if (userActions.HasFlag(CompetitionAction.Edit))
            {
                BaseCompDetailStatusBarItem editItem = new BaseCompDetailStatusBarItem
                {
                    ActionText = "Edit Competition",
                    Icon = CompDetailStatusBarIcon.Edit,
                    Action = ModifyCompetitionAction
                };
                AddItemToStatusBarList(actionList, moreItem, editItem);
            }

            // leave competition
            if (userActions.HasFlag(CompetitionAction.Leave))
            {
                // Leave opens the confirmation dialog. That dialog does not use its alert
                // argument, so null is passed.
                BaseCompDetailStatusBarItem leaveItem = new BaseCompDetailStatusBarItem
                {
                    ActionText = "Leave Competition",
                    Icon = CompDetailStatusBarIcon.Leave,
                    Action = () => ShowLeaveCompetitionDialog(null),
                    State = CompDetailStatusBarItemState.Destructive
                };
                AddItemToStatusBarList(actionList, moreItem, leaveItem);
            }

            // cancel competition
            if (userActions.HasFlag(CompetitionAction.Cancel))
            {
                // Cancel reuses the edit icon and is marked destructive, which ShowMoreOptions
                // turns into a destructive sheet action.
                BaseCompDetailStatusBarItem cancelItem = new BaseCompDetailStatusBarItem
                {
                    ActionText = "Cancel Competition",
                    Icon = CompDetailStatusBarIcon.Edit,
                    State = CompDetailStatusBarItemState.Destructive,
                    Action = () => ShowCancelCompetitionDialog(competition)
                };
                AddItemToStatusBarList(actionList, moreItem, cancelItem);
            }

            // The bar holds at most four slots, and the fourth one is More whenever items
            // overflowed.
            CompetitionDetailStatusBarItem actionBar = new CompetitionDetailStatusBarItem
            {
                Items = actionList
            };
            // More's action is attached after all items have been added. The lambda reads
            // MoreItems when tapped, so it always sees the full overflow list.
            moreItem.Action = () => ShowMoreOptions(moreItem);
            arrayList.Add(actionBar);

            // - Spots Full
            if (isDivAtCapacity == true)
            {
                // This notice is shown only when the division reports that it is at capacity.
                CompetitionDetailItem spotsFullItem = new CompetitionDetailItem
                {
                    TitleText = "Join Competition",
                    DescriptionText = "Sorry this competition is full and cannot be joined at this time."
                };
                arrayList.Add(spotsFullItem);
            }

            // - Where
            if (golfCourse != null)
            {
                // The course name and address appear only when the metadata has a course.
                CompetitionDetailItem whereItem = new CompetitionDetailItem
                {
                    TitleText = golfCourse.CourseName,
                    DescriptionText = golfCourse.GetFormattedAddress()
                };
                arrayList.Add(whereItem);
            }

            // - Entry Fee
            decimal entryFeeValue = division?.EntryFee ?? 0;
            // F formats with two decimals in the current culture, and a zero fraction is dropped.
            // A fee of 25 gives 25.00, then 25, shown as $25 Registration. A fee of 12.5 stays
            // 12.50. A fee of 0, or no division, shows Free Entry.
            string entryFee = entryFeeValue.ToString("F"), currencySymbol = "$";
            if (entryFee.Substring(entryFee.Length - 2, 2).Equals("00"))
            {
                entryFee = ((int)division.EntryFee).ToString();
            }
            CompetitionDetailItem entryFeeItem = new CompetitionDetailItem
            {
                TitleText = "Entry Fee",
                DescriptionText = entryFeeValue > 0 ? $"{currencySymbol}{entryFee} Registration" : "Free Entry"
            };
            arrayList.Add(entryFeeItem);

            // Handicap competitions get a format row with an info button, while the others get a
            // plain row with the same text.
            if (competition.IsHandicapEnabled() == true)
            {
                // - Handicap Competition Format
                CompetitionDetailFormatItem formatItem = new CompetitionDetailFormatItem
                {
                    TitleText = "Competition Format",
                    DescriptionText = competition.GameFormat.GetNameFormatted(competition.HandicapPercentage),
                    ShowInfoAction = ShowCompetitionFormatInfo
                };
                arrayList.Add(formatItem);
            }
            else
            {
                // - Competition Format
                CompetitionDetailItem formatItem = new CompetitionDetailItem
                {
                    TitleText = "Competition Format",
                    DescriptionText = competition.GameFormat.GetNameFormatted(competition.HandicapPercentage)
                };
                arrayList.Add(formatItem);
            }

            // - separator
            arrayList.Add(new CompetitionDetailSpaceItem { Height = 10 });

            // - entries / invites
            List<Invite> invites = (otherEntries?.Where(x => x.IsWithdrawn == false && x.IsDisqualified == false).Select(x => new Invite
            {
                Initials = CommonTextUtil.Initials($"{x.CustomerProfile?.FirstName} {x.CustomerProfile?.LastName}"),
                ImageUrl = PhotoRepository.GetPhotoWebUrl(x.CustomerProfile?.AvatarUri)
            }).Take(6)?.ToList()) ?? new List<Invite>();

            // The avatars above show up to six entries that are neither withdrawn nor
            // disqualified, and a null entry list gives none. For the count: with no capacity, 7
            // active entries give 7 player(s); with a capacity of 12 they give (7/12); and 12 of
            // 12 gives (Full).
            int existingCount = division.ActiveEntries;
            string entryCountDisplay = $"{existingCount} player(s)";
            if (division.Capacity != null)
            {
                entryCountDisplay = existingCount == division.Capacity ? "(Full)" : $"({existingCount}/{division.Capacity})";
            }
            // Tapping opens the registration list, with entry removal allowed by RemoveEntry and
            // inviting allowed by Share.
            CompetitionDetailInvitesItem invitesItem = new CompetitionDetailInvitesItem
            {
                ActionText = entryCountDisplay,
                TitleText = "Registration & Invites",
                EmptyMessage = "This competition has no one registered.",
                Count = entryCountDisplay,
                Invites = invites,
                Action = () => ShowRegistrationAndInvitesAction(canModifyInvites: userActions.HasFlag(CompetitionAction.RemoveEntry),
                                                                canInvite: userActions.HasFlag(CompetitionAction.Share))
            };
            arrayList.Add(invitesItem);

            // - Share
            if (userActions.HasFlag(CompetitionAction.Share))
            {
                // Public competitions share only the search ID. Other visibilities also show the
                // join code, but only to users that PrivateCompEnableActions admits, and everyone
                // else sees an empty password.
                bool isOpenVisibility = visibility == CompetitionVisibility.Public;

                CompetitionDetailShareItem shareItemObj = new CompetitionDetailShareItem
                {
                    Title = string.Empty,
                    Description = isOpenVisibility ? "Share this ID with friends so they can find and join the competition." : "Share this ID and password with friends so they can find and join the competition.",
                    ShareBtnText = string.Empty,
                    CompetitionId = competition.CompetitionSearchCode,
                    Password = (visibility != CompetitionVisibility.Public && PrivateCompEnableActions(hasValidDivEntry, isCreatedByMe)) ? competition.JoinCode : string.Empty,
                    ShareAction = ShowShareDialog
                };
                arrayList.Add(shareItemObj);
            }

            // - Invite Golfers
            if (userActions.HasFlag(CompetitionAction.Share) && PrivateCompEnableActions(hasValidDivEntry, isCreatedByMe))
            {
                // The invite button needs the Share flag plus a signed-in user who is entered,
                // invited or the owner.
                CompetitionDetailActionButtonItem inviteBtnObj = new CompetitionDetailActionButtonItem
                {
                    ActionText = "Invite Golfers",
                    Primary = true,
                    Enable = true,
                    Action = InviteGolfersAction
                };
                arrayList.Add(inviteBtnObj);
            }
            arrayList.Add(new CompetitionDetailSpaceItem { Height = 10 });

            // - Host & Info
            CustomerBase host = competition.GetOwnerProfile();
            // The host row is left out when the competition has no owner profile. A name made only
            // of blanks trims to an empty string.
            if (host != null)
            {
                string hostName = $"{host.FirstName} {host.LastName}".Trim();

                CompetitionDetailHostItem hostItemObj = new CompetitionDetailHostItem
                {
                    TitleText = "Host & Info",
                    FullName = hostName,
                    Initials = CommonTextUtil.Initials(hostName),
                    ImageUrl = PhotoRepository.GetPhotoWebUrl(host.AvatarUri)
                };
                arrayList.Add(hostItemObj);
            }

            // - Additional Info
            string infoBody = competition.GetNotesValue(CompetitionNoteType.Competition);
            // Notes that are empty or whitespace add neither the row nor its spacer.
            if (!string.IsNullOrWhiteSpace(infoBody))
            {
                CompetitionDetailAboutItem infoItemObj = new CompetitionDetailAboutItem
                {
                    TitleText = string.Empty,
                    DescriptionText = infoBody
                };
                arrayList.Add(infoItemObj);
                arrayList.Add(new CompetitionDetailSpaceItem { Height = 10 });
            }

            return arrayList;
        }

        /// <summary>
        /// Signed-out users never qualify. A signed-in user qualifies by being entered, invited or
        /// the owner. This gates the password in the share row and the Invite Golfers button.
        /// </summary>
        protected bool PrivateCompEnableActions(bool isEntered, bool isOwner)
        {
            return isAuthenticated ? ((isEntered || hasValidInvite) || isOwner) : false;
        }

        /// <summary>
        /// Picks one primary button by priority: Close, then ResumeRound, then StartRound, then
        /// Join. Only the first flag present counts, so Join together with StartRound gives Start
        /// Round. Null is returned when none of the four is set.
        /// </summary>
        protected virtual CompetitionDetailActionButtonItem BuildPrimaryCompetitionButton(CompetitionMetadata competitionDetails,
                                                                                          UserProfile userProfile,
                                                                                          CompetitionAction userActions)
        {
            CompetitionDetail competition = competitionDetails.Competition;
            CompetitionDivisionSummary division = competitionDetails.Division;
            GolfCourseDetail golfCourse = competitionDetails.GolfCourse;
            CompetitionDivisionEntry currentUserEntry = competitionDetails.CurrentUserEntry;
            IList<CompetitionDivisionEntry> otherEntries = competitionDetails.OtherEntries;

            CompetitionDetailActionButtonItem primaryButton = null;

            if (userActions.HasFlag(CompetitionAction.Close))
            {
                // Only Review & Close is styled as primary.
                primaryButton = new CompetitionDetailActionButtonItem
                {
                    ActionText = "Review & Close",
                    Primary = true,
                    Enable = true,
                    Action = () => ShowCloseCompetitionAction(competition)
                };
            }
            else if (userActions.HasFlag(CompetitionAction.ResumeRound))
            {
                // Resume and Start both hand off to StartOrResumeRound, which leaves the decision
                // to RoundStartUtil.
                primaryButton = new CompetitionDetailActionButtonItem
                {
                    ActionText = "Resume Round",
                    Primary = false,
                    Enable = true,
                    Action = () => StartOrResumeRound(competitionDetails)
                };
            }
            else if (userActions.HasFlag(CompetitionAction.StartRound))
            {
                primaryButton = new CompetitionDetailActionButtonItem
                {
                    ActionText = "Start Round",
                    Primary = false,
                    Enable = true,
                    Action = () => StartOrResumeRound(competitionDetails)
                };
            }
            else if (userActions.HasFlag(CompetitionAction.Join))
            {
                primaryButton = new CompetitionDetailActionButtonItem
                {
                    ActionText = "Join Competition",
                    Enable = true,
                    Primary = false,
                    Action = () => JoinCompetitionAction()
                };
            }

            return primaryButton;
        }

        /// <summary>
        /// The first three calls fill the bar directly. The fourth call inserts More into the bar
        /// and puts its item in More's list, and later calls only extend that list. For example,
        /// Leaderboard, Share, Not Registered, Edit and Leave give a bar of Leaderboard, Share, Not
        /// Registered and More, with Edit and Leave inside More. With three items or fewer, More
        /// never appears.
        /// </summary>
        protected virtual void AddItemToStatusBarList(List<BaseCompDetailStatusBarItem> list, CompDetailStatusBarMoreItem moreItem, BaseCompDetailStatusBarItem item)
        {
            if (list.Count < 3)
            {
                list.Add(item);
            }
            else if (list.Count == 3)
            {
                list.Add(moreItem);
                moreItem.MoreItems.Add(item);
            }
            else
            {
                moreItem.MoreItems.Add(item);
            }
        }

        /// <summary>
        /// Shows the overflow items as an action sheet, mapping the destructive state to a
        /// destructive style and ending with Cancel. The More item is set inactive while the sheet
        /// is built and presented, then active again.
        /// </summary>
        protected virtual void ShowMoreOptions(CompDetailStatusBarMoreItem moreItem)
        {
            RunOnUiThread(() =>
            {
                moreItem.Active = false;

                Alert.Builder alertBuilder = new Alert.Builder();
                alertBuilder.SetStyle(AlertStyle.Sheet);

                foreach (BaseCompDetailStatusBarItem item in moreItem.MoreItems)
                {
                    AlertActionStyle style = item.State == CompDetailStatusBarItemState.Destructive ? AlertActionStyle.Destructive : AlertActionStyle.Default;
                    // Each handler ignores the alert argument and runs the item's stored action,
                    // and a null action does nothing.
                    alertBuilder.AddAction(item.ActionText, style, (x) => MoreOptionActionHandler(x, item.Action));
                }

                alertBuilder.AddAction("Cancel", AlertActionStyle.Cancel, null);

                Alert alert = alertBuilder.Build();
                AlertUtil.PresentAlert(alert);

                moreItem.Active = true;
            });
        }

        private void MoreOptionActionHandler(AlertAction x, Action action)
        {
            action?.Invoke();
        }

        /// <summary>
        /// The two permissions are fixed from the RemoveEntry and Share flags when the rows are
        /// built. The join code and the first division are read at tap time.
        /// </summary>
        protected virtual void ShowRegistrationAndInvitesAction(bool canModifyInvites,
                                                                bool canInvite)
        {
            RunOnUiThread(() =>
            {
                ViewManager.ShowRegistrationAndInvites(joinCode: Competition.JoinCode,
                                                       isAllowedToRemoveEntry: canModifyInvites,
                                                       isAllowedToInvite: canInvite,
                                                       competitionId: Competition.CompetitionId,
                                                       divisionId: Competition.Divisions[0].DivisionId);
            });
        }

        public void ShowCalendarAccessDenied()
        {
            RunOnUiThread(() =>
            {
                Alert.Builder alertBuilder = new Alert.Builder();

                alertBuilder.SetTitle("Access Denied")
                            .SetMessage("User Denied Access to Calendar Data")
                            .AddAction("Ok", AlertActionStyle.Cancel, null);

                Alert alert = alertBuilder.Build();
                AlertUtil.PresentAlert(alert);
            });
        }

        /// <summary>
        /// The message always holds the search code. A public competition ends with a period, and
        /// private or unlisted ones append the join code; any other visibility leaves the sentence
        /// as it is.
        /// </summary>
        protected virtual void ShowShareDialog()
        {
            string textToShare = $"Check out this competition on the CYLERA Compete app. You can download the app here www.cylera.example/compete. To find the competition use the following code {Competition?.CompetitionSearchCode}";

            CompetitionVisibility visibility = Competition.CompetitionVisibility;
            if (visibility == CompetitionVisibility.Public)
            {
                textToShare += ".";
            }
            else if (visibility == CompetitionVisibility.Private || visibility == CompetitionVisibility.Unlisted)
            {
                textToShare += $" and use this password {Competition.JoinCode} to join.";
            }

            RunOnUiThread(async () =>
            {
                // The platform share sheet is requested from the UI thread.
                await Share.RequestAsync(new ShareTextRequest { Text = textToShare });
            });
        }

        /// <summary>
        /// Builds an HTML explanation with the handicap percentage in bold, so 90 becomes
        /// &lt;b&gt;90%&lt;/b&gt;. Formats other than Stroke and Stableford get empty info and only
        /// the format title.
        /// </summary>
        protected virtual void ShowCompetitionFormatInfo()
        {
            string title = Competition.GameFormat.GetName();
            string info = string.Empty;

            if (Competition.GameFormat == GameFormat.Stroke)
            {
                info = "<p>";
                info += "Net stroke play is a classic competition format where each golfer counts the strokes used to complete the play of each hole, reduces strokes based on ";
                info += $"<b>{Competition.HandicapPercentage}%</b> ";
                info += "of their handicap and hole stroke index, then adds up the total number of those strokes at the end of the round for their score. Their score is then compared to the other golfers and ranked lowest strokes to highest strokes.";
                info += "</p>";
            }
            else if (Competition.GameFormat == GameFormat.Stableford)
            {
                info = "<p>";
                info += "Net stableford play is a classic competition format where each golfer counts the strokes used to complete the play of each hole, reduces strokes based on ";
                info += $"<b>{Competition.HandicapPercentage}%</b> ";
                info += "of their handicap and hole stroke index, then adds up the total number of those strokes at the end of the round for their score. Their score is then compared to the other golfers and ranked lowest strokes to highest strokes.";
                info += "</p>";
            }

            RunOnUiThread(() =>
            {
                ViewManager.ShowCompetitionFormatInfo(title, info);
            });
        }

        protected virtual void ShowCloseCompetitionAction(CompetitionDetail comp)
        {
            RunOnUiThread(() =>
            {
                ViewManager.ShowCloseCompetition(comp.CompetitionId);
            });
        }

        protected virtual void ShowLeaderboardAction(CompetitionDetail comp)
        {
            RunOnUiThread(() =>
            {
                ViewManager.ShowLeaderboard(comp.CompetitionId);
            });
        }

        /// <summary>
        /// The alert argument is unused, and choosing Leave runs LeaveCompetitionAction.
        /// </summary>
        protected virtual void ShowLeaveCompetitionDialog(AlertAction obj)
        {
            Alert alert = new Alert.Builder()
                .SetTitle("Are you sure?")
                .SetMessage("If you leave this competition you will not be able to submit a score or compete.")
                .AddAction("Leave", AlertActionStyle.Destructive, LeaveCompetitionAction)
                .AddAction("Cancel", AlertActionStyle.Cancel, null)
                .Build();
            AlertUtil.PresentAlert(alert);
        }

        protected virtual void LeaveCompetitionAction(AlertAction obj)
        {
            // The withdrawal runs in the background, and the analytics event is reported right
            // away without waiting for the withdrawal to finish.
            Task.Run(LeaveCompetitionAsync);
            AnalyticsFactory.ReportCompetitionEntryWithdrawn();
        }

        protected virtual async Task LeaveCompetitionAsync()
        {
            IsLoading = true;
            try
            {
                // Without a current entry, the division id falls back to 0.
                await EntriesService.WithdrawCompetitionEntryAsync(Competition.CompetitionId, UserEntry?.DivisionId ?? 0);

                // The screen reloads only when the user taps OK on this confirmation.
                Alert alert = new Alert.Builder()
                    .SetTitle("Confirmation")
                    .SetMessage("You have successfully left the competition.")
                    .AddAction("OK", AlertActionStyle.Default, (x) => Load())
                    .Build();
                PresentAlert(alert);
            }
            catch (Exception error)
            {
                HandleError(error);
            }
            IsLoading = false;
        }

        public void VerifyJoinCompetitionCode(string code)
        {
            // The entered code is trimmed and compared without regard to case, so " ab12 " matches
            // AB12. A null code throws on Trim.
            code = code.Trim();
            if (Competition.JoinCode.Equals(code, StringComparison.OrdinalIgnoreCase))
            {
                // A match opens the same join sheet as an invited or public join.
                ViewManager.ShowJoinCompetition(joinCompItems);
            }
            else
            {
                Alert alert = new Alert.Builder()
                           .SetTitle("Wrong Join Code")
                           .SetMessage("The code that you entered is wrong.")
                           .AddAction("OK", AlertActionStyle.Default, null)
                           .Build();
                PresentAlert(alert);
            }
        }

        protected void StartOrResumeRound(CompetitionMetadata competitionDetails)
        {
            RoundStartUtil.TryStartRound(ViewManager, competitionDetails);
        }

        protected void ModifyCompetitionAction()
        {
            RunOnUiThread(() =>
            {
                ViewManager.ShowEditCompetition(Competition.CompetitionId);
            });
        }

        /// <summary>
        /// Runs JoinCompetitionAsync in the background. The status bar passes in its Not Registered
        /// item so that item can be re-enabled afterwards.
        /// </summary>
        protected void JoinCompetitionAction(BaseCompDetailStatusBarItem notRegistered = null)
        {
            Task.Run(() => JoinCompetitionAsync(notRegistered));
        }

        protected async Task JoinCompetitionAsync(BaseCompDetailStatusBarItem notRegistered)
        {
            // Sign-in is checked again instead of reading isAuthenticated, which reflects only the
            // last load.
            if (await AuthenticationService.IsAuthenticated())
            {
                CompetitionVisibility visibility = Competition.CompetitionVisibility;

                UserProfile userProfile = await AuthenticationService.GetUserProfileAsync(false);
                // Owners, public competitions and invited users go straight to the join sheet.
                // Unlisted and private competitions first ask for the code, and
                // VerifyJoinCompetitionCode compares an entered code with the competition's join
                // code.
                if (Competition.IsCreatedBy(userProfile?.Guid) || visibility == CompetitionVisibility.Public || hasValidInvite)
                {
                    RunOnUiThread(() =>
                    {
                        ViewManager.ShowJoinCompetition(joinCompItems);
                    });
                }
                else if (visibility == CompetitionVisibility.Unlisted || visibility == CompetitionVisibility.Private)
                {
                    RunOnUiThread(ViewManager.AskForJoinCompetitionCode);
                }
            }
            else
            {
                // The flag is set before login opens so that the next LoadAsync resumes the join.
                isBackFromLoginOnJoin = true;
                RunOnUiThread(ViewManager.ShowLoginView);
            }
            // This runs on every path, so the tapped item is active again whatever the outcome.
            if (notRegistered != null)
            {
                notRegistered.Active = true;
            }
        }

        protected void InviteGolfersAction()
        {
            RunOnUiThread(() =>
            {
                ViewManager.ShowInviteFriends(Competition.CompetitionId, Competition.Divisions[0].DivisionId);
            });
        }

        protected void ConfirmJoinCompetition()
        {
            Task.Run(ConfirmJoinCompetitionAsync);
        }

        protected void ShowEditProfile()
        {
            // The flag is set before the editor opens so that the next load refreshes the join
            // sheet.
            isBackFromEditProfile = true;
            RunOnUiThread(ViewManager.ShowEditProfile);
        }

        protected async Task ConfirmJoinCompetitionAsync()
        {
            IsLoading = true;
            try
            {
                // The entry goes to the default division, or to 0 when there is none, and carries
                // the competition's own join code.
                CompetitionDivisionSummary div = Competition.GetDefaultDivision();
                EnterCompetitionRequest contract = new EnterCompetitionRequest
                {
                    JoinCode = Competition.JoinCode
                };
                await EntriesService.CreateCompetitionEntryAsync(Competition.CompetitionId, div?.DivisionId ?? 0, contract);

                // The modal flag is raised before reloading, and Initialize clears it again. Load
                // then fetches fresh data so the rows show the new entry.
                ViewManager.ShowRegistrationModal = true;
                Load();
                AnalyticsFactory.ReportCompetitionJoined(Competition);
            }
            catch (Exception error)
            {
                HandleError(error);
            }
            IsLoading = false;
        }

        protected virtual void ShowCancelCompetitionDialog(CompetitionDetail comp)
        {
            // OK is the destructive choice and starts the cancel in the background.
            Alert alert = new Alert.Builder()
                .SetTitle("Are you sure?")
                .SetMessage("Canceling the competition will immediately end the competition and no winner will be awarded.")
                .AddAction("OK", AlertActionStyle.Destructive, (x) => CancelCompetitionAction(comp))
                .AddAction("Cancel", AlertActionStyle.Cancel, null)
                .Build();
            PresentAlert(alert);
        }

        protected virtual void CancelCompetitionAction(CompetitionDetail competition)
        {
            Task.Run(() => CancelCompetitionAsync(competition));
        }

        protected virtual async Task CancelCompetitionAsync(CompetitionDetail competition)
        {
            IsLoading = true;
            try
            {
                // Once the cancel succeeds, the screen reloads and analytics is reported. A
                // failure skips both and goes to HandleError.
                await CompetitionsService.CancelCompetitionAsync(competition.CompetitionId);
                Load();
                AnalyticsFactory.ReportCompetitionCancelled(competition);
            }
            catch (Exception error)
            {
                HandleError(error);
            }
            IsLoading = false;
        }

        public override void HandleError(Exception error)
        {
            // A missing competition gets a title-only alert, and every other error falls through
            // to the base handling.
            if (error is CompetitionNotFoundException)
            {
                Alert alert = new Alert.Builder()
                    .SetTitle("Unable to Load Competition")
                    .Build();
                PresentAlert(alert);
            }
            else
            {
                base.HandleError(error);
            }
        }
    }
}
