/*
 * Builds the competitions home screen and answers its taps. ReloadView runs ReloadUi and
 * LoadContentAsync together on a background task. ReloadUi fills in the signed-in user's profile
 * header and notification count. LoadContentAsync assembles an ordered list of home items: own
 * competitions, nearby competitions or a location prompt, code search, create and sponsors. That
 * list goes to the view manager, and every item carries delegates that route back into this class,
 * where navigation is posted to the view manager through RunOnUiThread. Initialize subscribes to
 * notification count updates, and Dispose removes that subscription.
 */
using Cylera.Mobile.Notification.Model.Service;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Compete.Device.Services.Interfaces;
using CyleRa.Compete.Alerts.Models;
using CyleRa.Compete.Competitions.Util;
using CyleRa.Compete.Competitions.ViewManagers;
using CyleRa.Compete.CoursePlay.Util;
using CyleRa.Compete.Base.ViewModels;
using CyleRa.Compete.Features.Competitions.ViewModels;
using CyleRa.Compete.Services.AppSettings;
using CyleRa.Compete.Services.Competitions.Interfaces;
using CyleRa.Compete.Services.Competitions.Models;
using CyleRa.Compete.Services.Competitions.Util;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Services.GraphApi.Util;
using CyleRa.Compete.Util;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using CyleRa.Services.Graph.Abstractions.V2.Models.Search;
using CyleRa.Social.Media;
using CyleRa.Social.ViewModels.Utils;
using Cylera.Mobile.Services.Common.MessageHandler;
using Cylera.Notifications.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Akavache;
using CyleRa.Compete.Services.AppSettings.Model;
using CyleRa.Compete.Library;
using CyleRa.Social.Services;
using Cylera.Social.Model;
using CyleRa.Compete.Device.Data.Models;
using Cylera.Mobile.Services.Authentication.Models;

namespace CyleRa.Compete.Competitions.ViewModels
{
    public class CompetitionsViewModel : BaseViewModel, IDisposable
    {
        /// <summary>
        /// Target of every UI update and navigation call; it is also handed to the base class and
        /// to RoundStartUtil when a round is started.
        /// </summary>
        protected ICompetitionsViewManager ViewManager { get; }

        protected IAuthenticationService AuthService { get; }

        protected ISocialProfileService ProfileService { get; }

        protected IBitmapPhotoRepository PhotoRepository { get; }

        protected ICompetitionsService CompetitionsService { get; }

        protected ICompetitionLookupService LookupService { get; }

        protected IDeviceLocationManager DeviceLocationManager { get; }

        protected INotificationService NotificationService { get; }

        protected INetworkStatusProvider NetworkStatusProvider { get; }

        protected IAppSettingService AppSettingService { get; }

        /// <summary>
        /// Set from the cache or the profile service in ReloadUi and cleared on sign-out;
        /// UserPhotoUrl and UserInitialsText are recomputed from it on each read.
        /// </summary>
        public SocialProfile SocialProfile { get; protected set; }

        public string UserPhotoUrl => PhotoRepository
                .GetPhotoWebUrl(SocialProfile?.AvatarUrl);

        public string UserInitialsText => SocialProfile?.FormatNameInitials();

        /// <summary>
        /// Trimmed first name, or an empty string when the profile has none; set to null when
        /// ReloadUi finds the user signed out.
        /// </summary>
        public string UserNameText { get; protected set; }

        /// <summary>
        /// Fallback image for any competition whose golf course has no medium facility image, used
        /// by both card builders.
        /// </summary>
        protected readonly string DefaulCourseImage = CompetitionUtil.DefaulCourseImage;

        protected readonly string CreateCompImage = "http://images.example/compete-v1/images/comp-home-create-comp.png";
        /// <summary>
        /// Guards ReloadView so a call made while a reload is running returns at once; cleared when
        /// the background reload finishes, including after a handled error.
        /// </summary>
        private bool _loadingView;

        /// <summary>
        /// Enabled sponsor entries sorted by Index, fetched by LoadContentAsync only while this is
        /// null and reused on later reloads; an empty list also counts as loaded, so an empty
        /// result is not requested again.
        /// </summary>
        public List<Adds> Adds;

        public CompetitionsViewModel(ICompetitionsViewManager viewManager,
            IAuthenticationService authService,
			ISocialProfileService profileService,
            IBitmapPhotoRepository photoRepository,
            ICompetitionsService competitionsService,
            ICompetitionLookupService lookupService,
            IDeviceLocationManager deviceLocationManager,
            INotificationService notificationService,
            IAppSettingService appSettingService,
            INetworkStatusProvider networkStatusProvider)
            : base(viewManager)
        {
            // Each dependency is required; a null argument throws ArgumentNullException naming
            // that parameter.
            ViewManager = viewManager ?? throw new ArgumentNullException(nameof(viewManager));
            AuthService = authService ?? throw new ArgumentNullException(nameof(authService));
            ProfileService = profileService ?? throw new ArgumentNullException(nameof(profileService));
            PhotoRepository = photoRepository ?? throw new ArgumentNullException(nameof(photoRepository));
            CompetitionsService = competitionsService ?? throw new ArgumentNullException(nameof(competitionsService));
            LookupService = lookupService ?? throw new ArgumentNullException(nameof(lookupService));
            DeviceLocationManager = deviceLocationManager ?? throw new ArgumentNullException(nameof(deviceLocationManager));
            NotificationService = notificationService ?? throw new ArgumentNullException(nameof(notificationService));
			NetworkStatusProvider = networkStatusProvider ?? throw new ArgumentNullException(nameof(networkStatusProvider));
            AppSettingService = appSettingService ?? throw new ArgumentNullException(nameof(appSettingService));
        }

        /// <summary>
        /// Must run before count updates reach the view. Removing the handler before adding it
        /// means repeated calls leave exactly one subscription.
        /// </summary>
        public void Initialize()
        {
            NotificationService.UnSeenNotificationsCountRefreshed -= OnNotificationsCountRefreshed;
            NotificationService.UnSeenNotificationsCountRefreshed += OnNotificationsCountRefreshed;
        }

        /// <summary>
        /// Event handler that forwards only the count payload to the overload that updates the
        /// view.
        /// </summary>
        protected virtual void OnNotificationsCountRefreshed(object sender, SeenNotificationsEventArgs e)
        {
            OnNotificationsCountRefreshed(e.Count);
        }

        public void ReloadView()
        {
            if (_loadingView)
            {
                return;
            }

			// ReloadView itself is passed as the retry callback; when the helper reports that it
			// handled a missing connection, nothing is loaded and the guard flag stays clear.
			if(ShowInternetErrorMessageIfNeeded(NetworkStatusProvider, ReloadView))
            {
                return;
            }

            // Set before the task is queued so a second call arriving in the meantime is already
            // rejected.
            _loadingView = true;
            Task.Run(async () =>
            {
                IsLoading = true;
                try
                {
                    // Profile header and list content load concurrently; WhenAll completes only
                    // after both tasks finish, so when either throws, HandleError runs with no
                    // load still in progress.
                    await Task.WhenAll(ReloadUi(), LoadContentAsync());
                }
                catch (Exception e)
                {
                HandleError(e);
				}
				// Reached after success and after HandleError returns, so the spinner and the
				// reload guard are reset in both cases.
				IsLoading = false;
				_loadingView = false;
            });

        }

        /// <summary>
        /// A null response counts as zero unseen. Example: 12 unseen gives count 12 with hideCount
        /// true, while 10 unseen gives hideCount false.
        /// </summary>
        protected virtual void OnNotificationsCountRefreshed(CustomerNotificationCountResponse response)
        {
            var count = response?.UnSeen ?? 0;
            var hideCount = count > 10;
            RunOnUiThread(() => ViewManager.SetNotificationCount(count, hideCount));
        }

        protected async Task ReloadUi()
        {
            var isAuth = await AuthService.IsAuthenticated();
            if (isAuth)
            {
                var user = await AuthService.GetUserProfileAsync();
                // Profile cache entries are per user, keyed by the user's Guid.
                var socialProfileKey = $"SocialProfile-{user.Guid}";
				// Akavache's GetAndFetchLatest can emit the cached copy and then the freshly
				// fetched one, so the subscriber may run twice and refresh the view each time; the
				// stored entry expires one day after this call.
				BlobCache.LocalMachine.GetAndFetchLatest(socialProfileKey,  () => ProfileService.GetSocialProfile(), null, DateTimeOffset.Now.AddDays(1)).Subscribe(x =>
				{
					// Profile and name are stored before the view is told to refresh, so UpdateUi
					// reads the new values.
					this.SocialProfile = x;
                    UserNameText = (this.SocialProfile?.FirstName ?? string.Empty).Trim();

					RunOnUiThread(() => ViewManager.UpdateUi(isAuth));
				});

                // The callback ignores its argument and calls the response overload with null,
                // which shows a count of 0.
                NotificationService.RefreshUnSeenNotificationCount(e =>
				{
                    this.OnNotificationsCountRefreshed(null);
				});
			}
            else
            {
                // Signed-out state: profile and name are cleared before the view is refreshed with
                // false.
                SocialProfile = null;
                UserNameText = null;
                RunOnUiThread(() => ViewManager.UpdateUi(false));
            }
        }

        /// <summary>
        /// Builds the home list in a fixed order. It starts with a spacer of height 40. A signed-in
        /// user with at least one current or future competition then gets a My Competitions section
        /// and a spacer of 10. Next come either the nearby and find sections or a location prompt,
        /// then the code search, the create card and a final spacer of 10. Sponsors are inserted
        /// last by Index, and the finished list goes to the view manager on the UI thread.
        /// </summary>
        protected async Task LoadContentAsync()
        {
            var listItems = new List<BaseCompetitionHomeItem>();

            listItems.Add(new CompetitionHomeSpaceItem
            {
                Height = 40
            });

            string userId = null;
            var isAuth = await AuthService.IsAuthenticated();
            if (isAuth)
            {
                // User profile and the first five current or future competitions are requested
                // concurrently; the Guid is kept to filter the nearby search.
                var userTask = AuthService.GetUserProfileAsync();
                var competitionsTask = LookupService.GetMyCompetitionsAsync(new CompetitionLookupQuery
                {
                    Scope = CompetitionScope.CurrentOrFuture,
                    Page = 1,
                    RecordsPerPage = 5
                });

                await Task.WhenAll(userTask, competitionsTask);
                userId = userTask.Result?.Guid;

                var competitionDetails = competitionsTask.Result?.Items;
                // A null result or an empty page adds no section, so such a user sees the same top
                // of the list as a signed-out one.
                if (competitionDetails?.Count > 0)
                {
                    var myCompetition = new CompetitionHomeItem
                    {
                        Title = "My Competitions",
                        Subtitle = "View All",
                        Competitions = BuildOwnCompetitionsItems(competitionDetails, userTask.Result),
                        ShowAllCompetitionsAction = ShowAllCompetitionAction,
                        EmptyMessage = "You are not currently registered for any competitions."
                    };
                    listItems.Add(myCompetition);

                    listItems.Add(new CompetitionHomeSpaceItem
                    {
                        Height = 10
                    });
                }
            }

            LocationData currentLocation;
            // Any failure to get a location is treated like having none, so the screen falls back
            // to the location prompt instead of failing the whole reload.
            try
            {
                currentLocation = await DeviceLocationManager.RequestLocation();
            }
            catch (Exception)
            {
                currentLocation = null;
            }

            if (currentLocation != null)
            {
                List<CompetitionMetadata> competitions;
                // First page of five competitions within CompetitionUtil.NearbyDistanceMiles miles
                // of the device; CustomerIdFilter is null when signed out.
                var nearbyCompetitions = await LookupService.GetNearbyCompetitionsAsync(new NearbyCompetitionSearch
                {
                    Latitude = currentLocation.Coordinate.Latitude,
                    Longitude = currentLocation.Coordinate.Longitude,
                    Distance = CompetitionUtil.NearbyDistanceMiles,
                    Unit = DistanceUnit.Mi,
                    Page = 1,
                    RecordsPerPage = 5,
                    CustomerIdFilter = userId
                });
                // A null response leaves competitions null, for which the builder returns an empty
                // list.
                competitions = nearbyCompetitions?.Items;

                // Competition near by
                var nearByCompetitions = new CompetitionHomeItem
                {
                    Title = "Nearby Competitions",
                    Subtitle = "View All",
                    Competitions = BuildNearByCompetitionsItems(competitions),
                    EmptyMessage = "There are no nearby competitions, try searching in a different location.",
                    ShowAllCompetitionsAction = ShowSearchCompetitionsAction
                };
                listItems.Add(nearByCompetitions);

                // Search for competitions
                var findCompetitions = new CompetitionHomeSearchItem
                {
                    Title = "Find Competitions",
                    SelectAction = ShowSearchCompetitionsAction
                };
                listItems.Add(findCompetitions);
            }
            else
            {
                // Location is turn off
                var missingLocation = new CompetitionHomeMessageItem
                {
                    Title = "Location Unavailable",
                    Subtitle = "Search by Area",
                    Message = "Please enable location services so we can show you nearby competitions.",
                    ActionValue = "Turn On Location Services",
                    Action = RequestDeviceLocationPermissionAction,
                    SubtitleAction = SearchByAreaAction,
                };
                listItems.Add(missingLocation);
            }

            var easySearch = new CompetitionEasyCodeSearchItem
            {
                Title = "Have a Competition Code?",
                Description = "Enter it below to find and join.",
                PlaceHolder = "Ex: XRS27SDQ",
                EasySerachAction = EasySearchAction
            };
            listItems.Add(easySearch);

            var createComp = new CompetitionHomeCreateItem
            {
                Title = "Create Competitions",
                ImageUrl = CreateCompImage,
                Description = "Challenge your friends, facilitate charity events or set up league play.",
                ActionValue = "Get Started",
                CreateCompetitionAction = ShowCreateCompetition
            };

            listItems.Add(createComp);

            listItems.Add(new CompetitionHomeSpaceItem
            {
                Height = 10
            });

            if (Adds == null)
            {
                var appsettings = await AppSettingService.GetAppSettingDataAsync(new List<String> { AppSettingService.SettingsAddsKey });
                // Disabled entries are dropped and the rest sorted by Index, which the insertion
                // below relies on; a missing settings object or sponsor list becomes an empty
                // list.
                Adds = appsettings?.Sponsors?.Where(x => x.Enabled).OrderBy(x => x.Index).ToList() ?? new List<Adds>();
            }

            if (Adds?.Count > 0)
            {
                foreach (var item in Adds)
                {
                    // Each sponsor card's tap opens that sponsor's ActionUrl with its Title
                    // through the view manager.
                    var addItem = new CompetitionHomeAddItem(item)
                    {
                        Action = () => OpenUrl(item.ActionUrl, item.Title)
                    };
                    // Each sponsor's Index is a position in the finished home list, where 0 is the
                    // top spacer. Sponsors arrive sorted by Index, so each insert counts the
                    // sponsors placed before it. For example, Index 1 and Index 3 end up at
                    // positions 1 and 3. An Index above the list's current count, as in the
                    // shorter list when signed out or without a location, puts the sponsor last.
                    listItems.Insert(Math.Min(addItem.Index, listItems.Count), addItem);
                }
            }

            RunOnUiThread(() => ViewManager.LoadDataResponse(listItems));
        }
        /// <summary>
        /// Looks up the typed code on a background task. A null detail is turned into an exception,
        /// so a missing competition and a failed request both end in the same alert; on success the
        /// detail screen opens for the returned CompetitionId.
        /// </summary>
        protected virtual void EasySearchAction(string searchCode)
        {
            Task.Run(async () =>
            {
                try
                {
                    var competition = await CompetitionsService.GetCompetitionDetailAsync(searchCode);
                    if (competition == null)
                    {
                        throw new CompetitionNotFoundException();
                    }

                    RunOnUiThread(() => ViewManager.ShowCompetitionDetail(competition.CompetitionId));
                }
                catch (Exception)
                {
                    var alert = new Alert.Builder()
                        .SetTitle("Cannot Find Competition")
                        .SetMessage("We cannot find a competition with that code please double check your code and try again.")
                        .Build();
                    this.PresentAlert(alert);
                }
            });
        }

        /// <summary>
        /// Maps each of the user's competitions to a card with one action button, skipping entries
        /// without a Competition. For a host the checks run in order: closable by the user gives
        /// Review &amp; Close, then a finalized own round gives View Leaderboard, then Resume
        /// Round, then Start Round, else View Detail. A non-host with a division entry gets the
        /// same chain from View Leaderboard, keyed on a Completed scorecard; anyone else gets View
        /// Detail. Only the start and resume buttons are non-primary.
        /// </summary>
        protected virtual List<BaseCompetitionItem> BuildOwnCompetitionsItems(IList<CompetitionMetadata> competitionDetails, UserProfile user)
        {
            var items = new List<BaseCompetitionItem>();

            if (competitionDetails == null || competitionDetails.Count <= 0)
            {
                return items;

            }

            foreach (var competitionDetail in competitionDetails)
            {
                if (competitionDetail.Competition == null)
                {
                    continue;
                }

                var competition = competitionDetail.Competition;
                // user may be null, in which case a null Guid is passed to every ownership and
                // round check below.
                var isHost = competition.IsCreatedBy(user?.Guid);
                var hasEnded = competition.HasEnded();
                var isPrecountdown = !competition.HasStarted();
                // Abbreviated weekday and month followed by a two-digit day of the start time.
                var dateLabel = $"{competition.GetStartTime():ddd MMM dd}";

                // own competition
                var ownCompetition = new OwnCompetitionItem
                {
                    CourseImageUrl = competitionDetail.GolfCourse?.GolfFacilityImageMedium ?? DefaulCourseImage,
                    CompetitionName = competition.Title,
                    Dates = dateLabel,
                    Hosting = isHost,
                    Action = () => ShowCompetitionDetail(competition.CompetitionId),
                    CompetitionLogoUrl = competition.SponsorshipCampaign?.LogoUrl,
                };

                if (isHost)
                {
                    if (competitionDetail.IsCloseableBy(user?.Guid))
                    {
                        ownCompetition.ButtonActionText = "Review & Close";
                        ownCompetition.ButtonAction = () => ShowCloseCompetition(competition.CompetitionId);
                        ownCompetition.PrimaryButtonAction = true;
                    }
                    else
                    {
                        // The host branch tests the finalized flag of the user's round, while the
                        // entrant branch below tests ScorecardStatus. Resume is checked before
                        // start in both, so a round that allows either shows Resume Round.
                        if (competitionDetail.CurrentUserPlayerRound?.PlayerRoundFinalized == true)
                        {
                            ownCompetition.ButtonActionText = "View Leaderboard";
                            ownCompetition.ButtonAction = () => ShowLeaderboard(competition.CompetitionId);
                            ownCompetition.PrimaryButtonAction = true;
                        }
                        else if (competitionDetail.CanResumeRound(user?.Guid))
                        {
                            // Resume round
                            ownCompetition.ButtonActionText = "Resume Round";
                            // The lambda captures this iteration's competitionDetail, so each card
                            // starts or resumes its own competition.
                            ownCompetition.ButtonAction = () => StartOrResumeRound(competitionDetail);
                            ownCompetition.PrimaryButtonAction = false;
                        }
                        else if (competitionDetail.CanStartRound(user?.Guid))
                        {
                            // Start round 
                            ownCompetition.ButtonActionText = "Start Round";
                            ownCompetition.ButtonAction = () => StartOrResumeRound(competitionDetail);
                            ownCompetition.PrimaryButtonAction = false;
                        }
                        else
                        {
                            ownCompetition.ButtonActionText = "View Detail";
                            ownCompetition.ButtonAction = () => ShowCompetitionDetail(competition.CompetitionId);
                            ownCompetition.PrimaryButtonAction = true;
                        }
                    }
                }
                else if (competitionDetail.HasDivisionEntry())
                {
                    if (competitionDetail.CurrentUserPlayerRound?.ScorecardStatus == CompetitionDivisionEntryPlayerRoundStatus.Completed)
                    {
                        ownCompetition.ButtonActionText = "View Leaderboard";
                        ownCompetition.ButtonAction = () => ShowLeaderboard(competition.CompetitionId);
                        ownCompetition.PrimaryButtonAction = true;
                    }
                    else if (competitionDetail.CanResumeRound(user?.Guid))
                    {
                        // Resume round
                        ownCompetition.ButtonActionText = "Resume Round";
                        ownCompetition.ButtonAction = () => StartOrResumeRound(competitionDetail);
                        ownCompetition.PrimaryButtonAction = false;
                    }
                    else if (competitionDetail.CanStartRound(user?.Guid))
                    {
                        // Start round 
                        ownCompetition.ButtonActionText = "Start Round";
                        ownCompetition.ButtonAction = () => StartOrResumeRound(competitionDetail);
                        ownCompetition.PrimaryButtonAction = false;
                    }
                    else
                    {
                        ownCompetition.ButtonActionText = "View Detail";
                        ownCompetition.ButtonAction = () => ShowCompetitionDetail(competition.CompetitionId);
                        ownCompetition.PrimaryButtonAction = true;
                    }
                }
                else
                {
                    // Signed-in user who neither hosts nor holds a division entry in this
                    // competition.
                    ownCompetition.ButtonActionText = "View Detail";
                    ownCompetition.ButtonAction = () => ShowCompetitionDetail(competition.CompetitionId);
                    ownCompetition.PrimaryButtonAction = true;
                }

                items.Add(ownCompetition);
            }

            return items;
        }

        /// <summary>
        /// Maps nearby search results to selectable cards, skipping entries that lack a Competition
        /// or a Division. A missing golf course gives the default image, an empty course name and a
        /// null address.
        /// </summary>
        protected virtual List<BaseCompetitionItem> BuildNearByCompetitionsItems(IList<CompetitionMetadata> competitionDetails)
        {
            var items = new List<BaseCompetitionItem>();

            if (competitionDetails == null || competitionDetails.Count <= 0)
            {
                return items;
            }

            foreach (var competitionDetail in competitionDetails)
            {
                if (competitionDetail.Competition == null || competitionDetail.Division == null)
                {
                    continue;
                }

                var competition = competitionDetail.Competition;
                var division = competitionDetail.Division;
                var golfCourse = competitionDetail.GolfCourse;

                // At most six other entrants are shown, each as an avatar URL and initials built
                // from first and last name; a null OtherEntries gives an empty list.
                var invites = competitionDetail.OtherEntries?.Select(x => new Invite
                {
                    Initials = CommonTextUtil.Initials($"{x.CustomerProfile?.FirstName} {x.CustomerProfile?.LastName}"),
                    ImageUrl = PhotoRepository.GetPhotoWebUrl(x.CustomerProfile?.AvatarUri)
                }).Take(6).ToList() ?? new List<Invite>();

                // Fee text drops a zero fraction. Example: a fee of 25 formats as 25.00, whose
                // last two characters are 00, so the card reads Entry: $25; a fee of 12.5 stays
                // Entry: $12.50; a fee of 0 or less reads Entry: Free.
                var entryFee = division.EntryFee.ToString("F");
                string currencySymbol = "$";

                if (entryFee.Substring(entryFee.Length - 2, 2).Equals("00"))
                {
                    entryFee = ((int)division.EntryFee).ToString();
                }

                // Start and end as abbreviated month and two-digit day joined by a dash.
                string dates = $"{competition.GetStartTime():MMM dd} - {competition.GetEndTime():MMM dd}";
                var address = golfCourse?.GetFormattedAddress();

                var nearByCompetition = new NearbyCompetitionItem
                {
                    CompetitionName = competition.Title,
                    CourseImageUrl = golfCourse?.GolfFacilityImageMedium ?? DefaulCourseImage,
                    CourseName = golfCourse?.CourseName ?? string.Empty,
                    CourseAddress = address,
                    EntryFee = division.EntryFee > 0 ? $"Entry: {currencySymbol}{entryFee}" : "Entry: Free",
                    Dates = dates,
                    Friends = $"{division.ActiveEntries} Player(s) Entered",
                    Invites = invites,
                    SelectCompetitionAction = () => ShowCompetitionDetail(competition.CompetitionId),
                    CompetitionLogoUrl = competition.SponsorshipCampaign?.LogoUrl,
                };

                items.Add(nearByCompetition);
            }

            return items;
        }

        /// <summary>
        /// This and the navigation helpers below post the matching view manager call to the UI
        /// thread, so they can be called from the background reload and lookup tasks.
        /// </summary>
        protected virtual void OpenUrl(string actionUrl, string title)
        {
            RunOnUiThread(() => ViewManager.OpenUrl(actionUrl, title));
        }

        /// <summary>
        /// Subtitle link of the location prompt.
        /// </summary>
        protected virtual void SearchByAreaAction() => RunOnUiThread(ViewManager.ShowSearchByArea);

        /// <summary>
        /// Main button of the location prompt opens the app settings so location access can be
        /// granted.
        /// </summary>
        protected virtual void RequestDeviceLocationPermissionAction() => RunOnUiThread(ViewManager.ShowAppSettings);

        protected virtual void ShowLeaderboard(long competitionId)
        {
            RunOnUiThread(() => ViewManager.ShowLeaderboard(competitionId));
        }

        protected virtual void ShowCloseCompetition(long competitionId)
        {
            RunOnUiThread(() => ViewManager.ShowCloseCompetition(competitionId));
        }

        protected virtual void ShowCompetitionDetail(long id)
        {
            RunOnUiThread(() => ViewManager.ShowCompetitionDetail(id));
        }

        /// <summary>
        /// Target of both the nearby section's View All and the Find Competitions card.
        /// </summary>
        protected virtual void ShowSearchCompetitionsAction() => RunOnUiThread(ViewManager.ShowSearchCompetitions);

        protected virtual void ShowLoginAction() => RunOnUiThread(ViewManager.ShowLogin);

        /// <summary>
        /// View All action of the My Competitions section.
        /// </summary>
        protected virtual void ShowAllCompetitionAction() => RunOnUiThread(ViewManager.ShowMyCompetitions);

        /// <summary>
        /// Get Started action of the create card; unlike the other helpers it is private and cannot
        /// be overridden.
        /// </summary>
        void ShowCreateCompetition() => RunOnUiThread(ViewManager.ShowCreateCompetition);

        /// <summary>
        /// Hands the competition and the view manager to RoundStartUtil; unlike the helpers above,
        /// this method does not post to the UI thread itself.
        /// </summary>
        protected void StartOrResumeRound(CompetitionMetadata competitionDetails)
        {
            RoundStartUtil.TryStartRound(ViewManager, competitionDetails);
        }

        /// <summary>
        /// Removes the subscription added by Initialize; any exception from the removal is caught
        /// and ignored.
        /// </summary>
        public override void Dispose()
        {
            try
            {
                NotificationService.UnSeenNotificationsCountRefreshed -= OnNotificationsCountRefreshed;
            }
            catch { }
        }
    }
}
