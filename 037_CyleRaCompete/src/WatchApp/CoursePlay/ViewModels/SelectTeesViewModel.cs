/*
 * Shows the tee markers of the course chosen earlier and stores the one the user picks. On
 * activation it subscribes to round updates and runs ReloadView. ReloadView checks authentication
 * and loads the user profile. It then fetches details for the course stored under "GolfCourseKey"
 * and keeps only the markers for the user's gender, each wrapped as a clickable
 * WatchTeeMarkerItem. A click saves that marker under "TeeDetailKey" for the hole step and tells
 * the view manager. Users who are not authenticated get OnNotAuthenticated instead of a list.
 */
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.CoursePlay.Services;
using CyleRa.Compete.CoursePlay.Util;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.WatchApp.CoursePlay.Models;
using CyleRa.Compete.WatchApp.CoursePlay.ViewManagers;
using CyleRa.Compete.WatchApp.Core.Interfaces;
using CyleRa.Compete.WatchApp.Core.Models;
using CyleRa.Compete.WatchApp.Core.ViewModels;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CyleRa.Compete.WatchApp.CoursePlay.ViewModels
{
    public class SelectTeesViewModel : BaseWatchViewModel
    {
        /// <summary>
        /// Stops overlapping reloads. It is set before the background task and cleared at its end,
        /// including after a caught error.
        /// </summary>
        private bool isLoading;

        protected ISelectTeesViewManager ViewManager => BaseViewManager as ISelectTeesViewManager;
        protected IWatchAuthService AuthService { get; }
        protected IWatchRoundService RoundService { get; }
        protected ICoursePlayDataContainer CoursePlayData { get; }
        protected IGolfCoursesService CoursesService { get; }

        protected WatchUserProfile UserProfile { get; set; }
        /// <summary>
        /// Uses the enum's default value while no profile is loaded; that value then drives both
        /// the filter and each item's Gender.
        /// </summary>
        protected Mobile.Models.Enumerations.Gender UserGender => this.UserProfile?.Gender ?? default;
        public IList<WatchTeeMarkerItem> TeeItems { get; protected set; }
        /// <summary>
        /// A null TeeItems counts as zero.
        /// </summary>
        public int TeeItemsCount => this.TeeItems?.Count() ?? 0;
        public bool HasTeeItems => TeeItemsCount > 0;

        public SelectTeesViewModel(ISelectTeesViewManager baseViewManager,
            IWatchAuthService authService,
            IWatchRoundService roundService,
            ICoursePlayDataContainer coursePlayData,
            IGolfCoursesService coursesService)
            : base(baseViewManager)
        {
            this.AuthService = authService ?? throw new ArgumentNullException(nameof(authService));
            this.RoundService = roundService ?? throw new ArgumentNullException(nameof(roundService));
            this.CoursePlayData = coursePlayData ?? throw new ArgumentNullException(nameof(coursePlayData));
            this.CoursesService = coursesService ?? throw new ArgumentNullException(nameof(coursesService));
        }

        public override void ViewActivated()
        {
            base.ViewActivated();

            this.RoundService.RoundGameUpdated += this.OnRoundGameUpdated;
            this.ReloadView();
        }

        public override void ViewDeactivated()
        {
            base.ViewDeactivated();

            this.RoundService.RoundGameUpdated -= this.OnRoundGameUpdated;
        }

        protected void ReloadView()
        {
            if (this.isLoading)
                return;

            this.isLoading = true;
            Task.Run(async () =>
            {
                this.IsBusy(true);
                try
                {
                    // Authentication is checked first because the profile, and so the gender
                    // filter, depends on it.
                    var isAuthenticated = await this.AuthService.IsAuthenticated();
                    if (isAuthenticated)
                    {
                        // The profile must load before GetTeeDetails, because the gender filter
                        // and each item read UserGender.
                        this.UserProfile = await this.AuthService.GetUserProfile();
                        await this.GetTeeDetails();

                        // Notifies even when TeeItems is null or empty; this view has no separate
                        // empty callback.
                        this.NotifyResultsChanged();
                    }
                    else
                    {
                        // Unauthenticated users skip all loading, and TeeItems stays as it was.
                        RunOnUiThread(() =>
                        {
                            this.ViewManager.OnNotAuthenticated();
                        });
                    }
                }
                catch (Exception ex)
                {
                    this.HandleError(ex);
                }

                this.IsBusy(false);
                this.isLoading = false;
            });
        }

        protected async Task GetTeeDetails()
        {
            IList<TeeMarker> teeMarkers = null;

            // If no course is stored, teeMarkers stays null and so does TeeItems.
            this.CoursePlayData.TryGet("GolfCourseKey", out GolfCourse golfCourse);

            if (golfCourse != null)
            {
                var golfCourseDetail = await this.CoursesService
                    .GetGolfCourseDetailAsync(golfCourse.CourseId);

                // A null detail or a null marker collection along this chain leaves teeMarkers
                // null.
                teeMarkers = golfCourseDetail?.TeeMarkers?.GetMarkersByGender(this.UserGender);
            }

            this.TeeItems = teeMarkers?
                .Select(this.ToTeeMarkerItem)
                .ToList();
        }

        protected WatchTeeMarkerItem ToTeeMarkerItem(TeeMarker teeMarker)
        {
            // Built through the factory, then given the marker, the user's gender and a click
            // action.
            var teeItem = ViewItemFactory.CreateForList<WatchTeeMarkerItem>();
            teeItem.Data = teeMarker;
            teeItem.Gender = this.UserGender;
            // Captures the marker so the click hands it straight to SelectTeeDetail.
            teeItem.Click = () => { this.SelectTeeDetail(teeMarker); };
            return teeItem;
        }

        protected void SelectTeeDetail(TeeMarker teeDetail)
        {
            // Stores the tee under the key that SelectHoleViewModel requires before it can start a
            // round.
            this.CoursePlayData.Put(teeDetail, "TeeDetailKey", true);
            RunOnUiThread(() => { this.ViewManager.OnTeeItemSelected(); });
        }

        protected void NotifyResultsChanged()
        {
            RunOnUiThread(() => { this.ViewManager.OnTeeItemsUpdated(); });
        }

        protected void OnRoundGameUpdated(object sender, WatchRoundGame roundGame)
        {
            // Any non-null round game means a round exists, so the view goes to the active round
            // instead of tee selection.
            if (roundGame == null)
                return;

            RunOnUiThread(() =>
            {
                this.ViewManager.OnContinueToActiveRound();
            });
        }
    }
}
