/*
 * Builds the golfer list shown on a round's manage-golfers screen and lets the user remove a
 * golfer from the round or leave it. ReloadView does its work on a background task: on the first
 * successful load it fetches the details of each distinct course in the round, then
 * UpdateGolferScoreItems rebuilds the items and tells the view manager on the UI thread.
 * RemoveGolfer shows a confirmation alert, and confirming it calls RemoveGolferFromRound, which
 * asks the scoring service to drop the round and then reloads. ReloadView and
 * RemoveGolferFromRound share the isLoading flag, so a call that arrives while it is set returns
 * without doing anything. Round updates trigger a reload, and the end of the round closes the
 * view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.Compete.Alerts.Models;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Services.ScoringEngine.Interfaces;
using CyleRa.Compete.Services.ScoringEngine.Models;
using CyleRa.Compete.Services.ScoringEngine.Util;
using CyleRa.Compete.Util;
using CyleRa.Social.Media;
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound;

namespace CyleRa.Compete.CoursePlay.ViewModels
{
    public class RoundManageGolfersViewModel : Base.ViewModels.BaseViewModel
    {
        protected IRoundManageGolfersViewManager ViewManager => BaseViewManager as IRoundManageGolfersViewManager;
        protected IRoundGameManager RoundGameManager { get; }
        protected IRoundScoringService RoundScoringService { get; }
        protected IGolfCoursesService CoursesService { get; }
        protected IBitmapPhotoRepository PhotoRespository { get; }

        /// <summary>
        /// Set only after GetPlayerRoundCourses finishes without throwing, so a failed fetch is
        /// tried again on the next reload.
        /// </summary>
        protected bool GolfCoursesFetched { get; set; }
        /// <summary>
        /// Keyed by CourseId so GetGolferItem can look up each player round's course.
        /// </summary>
        protected IDictionary<int, GolfCourseDetail> GolfCourses { get; }
        public IList<RoundGolferItem> GolferItems { get; protected set; }

        public bool IsGroupScoringRound => RoundGameManager.RoundGame?.IsGroupScoringRound ?? false;
        public bool IsUserRoundCaptain => RoundGameManager.RoundGame?.PlayerRound?.IsCaptain() ?? false;

        private bool isLoading;

        public RoundManageGolfersViewModel(IRoundManageGolfersViewManager viewManager,
            IRoundGameManager roundGameManager,
            IRoundScoringService roundScoringService,
            IGolfCoursesService coursesService,
            IBitmapPhotoRepository photoRepository) : base(viewManager)
        {
            RoundGameManager = roundGameManager ?? throw new ArgumentNullException(nameof(roundGameManager));
            RoundScoringService = roundScoringService ?? throw new ArgumentNullException(nameof(roundScoringService));
            PhotoRespository = photoRepository ?? throw new ArgumentNullException(nameof(photoRepository));
            CoursesService = coursesService ?? throw new ArgumentNullException(nameof(coursesService));

            GolfCourses = new Dictionary<int, GolfCourseDetail>();

            // Removing a handler that isn't attached does nothing in C#, so unregistering first
            // means the handlers are never attached twice.
            UnregisterEvents();
            RegisterEvents();
        }

        public override void Dispose()
        {
            base.Dispose();
            // Detaches from the manager and service events so they stop calling into this view
            // model once it is disposed.
            UnregisterEvents();
        }

        public override void ViewActivated()
        {
            base.ViewActivated();
            // Reloads on every activation, but course details are fetched only on the first load
            // that succeeds.
            ReloadView();
        }

        #region Golfer Management

        public void RemoveGolfer(RoundGolferItem golferItem)
        {
            // A null item and the captain's own item are ignored, so the captain can't be removed.
            if (golferItem == null || golferItem.IsCaptain) return;

            var alertBuilder = new Alert.Builder();

            // Both cases lead to the same removal; only the wording changes, so a captain sees
            // "remove golfer" and anyone else sees "leave round".
            if (IsUserRoundCaptain)
            {
                alertBuilder.SetTitle(TextResource.ManageGolfersRemoveGolferTitle)
                    .SetMessage(TextResource.ManageGolfersRemoveGolferMessage);
            }
            else
            {
                alertBuilder.SetTitle(TextResource.ManageGolfersLeaveRoundTitle)
                    .SetMessage(TextResource.ManageGolfersLeaveRoundMessage);
            }

            // Only "Yes" triggers removal; the cancel action has no handler, so it just closes the
            // alert.
            alertBuilder
                .AddAction(TextResource.DialogActionYes, AlertActionStyle.Destructive,
                    action => RemoveGolferFromRound(golferItem?.PlayerRound))
                .AddAction(TextResource.DialogActionCancel, AlertActionStyle.Cancel, null);

            var alert = alertBuilder.Build();
            PresentAlert(alert);
        }

        #endregion

        protected void RegisterEvents()
        {
            RoundGameManager.RoundGameUpdated += OnRoundGameUpdated;
            RoundScoringService.RoundEnded += OnRoundEnded;
        }

        protected void UnregisterEvents()
        {
            RoundGameManager.RoundGameUpdated -= OnRoundGameUpdated;
            RoundScoringService.RoundEnded -= OnRoundEnded;
        }

        protected void ReloadView()
        {
            if (isLoading) return;
            isLoading = true;

            // Runs on the thread pool, so view updates go through RunOnUiThread; the calling
            // thread returns at once.
            Task.Run(async () =>
            {
                IsBusy(true);

                try
                {
                    if (!GolfCoursesFetched)
                    {
                        await GetPlayerRoundCourses();
                        GolfCoursesFetched = true;
                    }

                    UpdateGolferScoreItems();
                }
                catch (Exception e)
                {
                    HandleError(e);
                }

                // These run after the catch, so an error that HandleError absorbs still clears the
                // busy state and the loading flag.
                IsBusy(false);
                isLoading = false;
            });
        }

        protected async Task GetPlayerRoundCourses()
        {
            // Distinct keeps each course to one request, so rounds on courses 5, 5 and 9 make two
            // calls.
            var courseIds = RoundGameManager.RoundGame?.PlayerRounds?.AllRounds?.Select(x => x.GolfCourseId).Distinct();
            // The requests run at the same time, and WhenAll returns their results once all of
            // them have finished.
            var courseDetails = await Task.WhenAll(courseIds?.Select(x => CoursesService.GetGolfCourseDetailAsync(x)));
            foreach (var courseDetail in courseDetails ?? new GolfCourseDetail[0])
            {
                GolfCourses.Add(courseDetail.CourseId, courseDetail);
            }
        }

        protected void UpdateGolferScoreItems()
        {
            IList<RoundGolferItem> golferItems = new List<RoundGolferItem>();

            // The user's own round always comes first and is marked as the default player, ahead
            // of the other rounds.
            var defaultPlayerRound = RoundGameManager.RoundGame?.PlayerRound;
            if (defaultPlayerRound != null)
                golferItems.Add(GetGolferItem(defaultPlayerRound, true));

            var playerRounds = RoundGameManager.RoundGame?.OtherRounds;
            if (playerRounds != null)
                foreach (var playerRound in playerRounds)
                    golferItems.Add(GetGolferItem(playerRound));

            // The whole list is replaced rather than changed in place, and only then is the view
            // told to refresh.
            GolferItems = golferItems;
            RunOnUiThread(() => ViewManager.OnGolferItemsUpdated());
        }

        protected RoundGolferItem GetGolferItem(PlayerRoundDetail playerRound, bool isDefaultPlayer = false)
        {
            var customerProfile = playerRound?.GetMainCustomerProfile();
            var photoUrl = PhotoRespository.GetPhotoWebUrl(customerProfile?.AvatarUri);
            var isCaptain = playerRound?.IsCaptain() ?? false;
            // For a non-captain user in a group round, their own item gets CanRemove true, which
            // lets them leave. Other golfers' items get false because isUserCaptain is false. The
            // captain's item gets false because isCaptain is true.
            var isUserCaptain = isDefaultPlayer || IsUserRoundCaptain;
            var canRemoveGolfer = isUserCaptain && !isCaptain && IsGroupScoringRound;

            // A missing round or course id falls back to key 0, and a missing entry leaves
            // golfCourse null, so teeMarker is null as well.
            GolfCourses.TryGetValue(playerRound?.GolfCourseId ?? 0, out var golfCourse);
            var markerName = playerRound?.MarkerName;
            // Takes the first tee marker whose name exactly matches the round's marker name; the
            // comparison is case-sensitive.
            var teeMarker = golfCourse?.TeeMarkers?.FirstOrDefault(x => string.Equals(x.Name, markerName));

            var golferItem = new RoundGolferItem
            {
                Data = customerProfile,
                PlayerRound = playerRound,
                GolfCourse = golfCourse,
                TeeMarker = teeMarker,
                UserPhotoUrl = photoUrl,
                IsCaptain = isCaptain,
                CanRemove = canRemoveGolfer
            };

            // Only items the user is allowed to manage become clickable and show the detail
            // decoration.
            if (isUserCaptain)
            {
                golferItem.Clickable = true;
                golferItem.Click = () => ViewGolferDetail(golferItem);
                golferItem.Decoration = ViewItem.DecorationStyle.Detail;
            }

            return golferItem;
        }

        protected void ViewGolferDetail(RoundGolferItem golferItem)
        {
            RunOnUiThread(() => ViewManager.ShowGolferItemDetail(golferItem));
        }

        #region Golfer Group Scoring

        protected void RemoveGolferFromRound(PlayerRoundDetail playerRound)
        {
            // Shares the flag with ReloadView, so a removal requested during a reload is dropped.
            if (isLoading) return;
            isLoading = true;

            Task.Run(async () =>
            {
                IsBusy(true);
                try
                {
                    // Only rounds with a shared scorecard id are sent for removal; any other round
                    // skips the call but still reloads.
                    if (playerRound?.SharedScorecardId.HasValue == true)
                        await RoundScoringService.RemoveGuestPlayerRound(
                            playerRound.PlayerRoundId, playerRound.SharedScorecardId.Value);
                }
                catch (Exception exception)
                {
                    HandleError(exception);
                }

                IsBusy(false);
                // The flag must be cleared before ReloadView, or its guard would make the reload
                // return without doing anything.
                isLoading = false;
                ReloadView();
            });
        }

        #endregion

        #region CyleRa.Compete.Services.Live.Events

        protected virtual void OnRoundGameUpdated(object sender, EventArgs e)
        {
            // The list is rebuilt from the current round game, but course details are not fetched
            // again.
            ReloadView();
        }

        protected virtual void OnRoundEnded(object sender, EventArgs e)
        {
            // Closing must happen on the UI thread because the event may be raised from any
            // thread.
            RunOnUiThread(ViewManager.CloseView);
        }

        #endregion
    }
}
