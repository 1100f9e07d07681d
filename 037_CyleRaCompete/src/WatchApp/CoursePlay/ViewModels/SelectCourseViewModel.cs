/*
 * Finds golf courses near the device and lets the user pick one to score. Activating the view
 * subscribes to round updates and runs ReloadView. ReloadView requests the device location and
 * searches within CouseSearchRadiusMiles for at most CourseSearchMaxResults courses. It wraps each
 * result as a CourseItem whose click calls SelectCourse, then tells the view manager whether there
 * are results. Picking a course with an id stores its data under "GolfCourseKey", the key the tee
 * and hole view models read. A round game reported while the view is active sends the view on to
 * the active round.
 */
using CyleRa.Compete.Alerts.Models;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.CoursePlay.Services;
using CyleRa.Compete.CoursePlay.Util;
using CyleRa.Compete.CoursePlay.ViewModels;
using CyleRa.Compete.Device.Data.Models;
using CyleRa.Compete.Device.Services.Interfaces;
using CyleRa.Compete.Library;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Services.GraphApi.Models;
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
    public class SelectCourseViewModel : BaseWatchViewModel
    {
        protected ISelectCourseViewManager ViewManager => BaseViewManager as ISelectCourseViewManager;
        protected IWatchRoundService RoundService { get; }
        protected IDeviceLocationManager LocationManager { get; }
        protected ICoursePlayDataContainer CoursePlayData { get; }
        protected IGolfCoursesService CoursesService { get; }

        protected Coordinate? CurrentLocation { get; set; }
        public IList<CourseItem> CourseResults { get; protected set; }

        /// <summary>
        /// Passed as the search Distance in miles; defaults to 15.
        /// </summary>
        public int CouseSearchRadiusMiles { get; set; } = 15;
        /// <summary>
        /// Used as the page size of the single page requested, so at most this many courses are
        /// listed; defaults to 5.
        /// </summary>
        public int CourseSearchMaxResults { get; set; } = 5;
        /// <summary>
        /// Null results, as after a missing location or denied access, count as zero.
        /// </summary>
        public int CourseResultCount => CourseResults?.Count ?? 0;
        public bool HasCourseResults => CourseResultCount > 0;

        public SelectCourseViewModel(ISelectCourseViewManager viewManager,
            IWatchRoundService roundService,
            IDeviceLocationManager locationManager,
            ICoursePlayDataContainer coursePlayData,
            IGolfCoursesService coursesService)
            : base(viewManager)
        {
            this.RoundService = roundService ?? throw new ArgumentNullException(nameof(roundService));
            this.LocationManager = locationManager ?? throw new ArgumentNullException(nameof(locationManager));
            this.CoursePlayData = coursePlayData ?? throw new ArgumentNullException(nameof(coursePlayData));
            this.CoursesService = coursesService ?? throw new ArgumentNullException(nameof(coursesService));
        }

        public override void ViewActivated()
        {
            base.ViewActivated();

            // Subscribed on activation and removed in ViewDeactivated, so only an active view
            // reacts to a round game.
            this.RoundService.RoundGameUpdated += this.OnRoundGameUpdated;
            this.ReloadView();
        }

        public override void ViewDeactivated()
        {
            base.ViewDeactivated();

            this.RoundService.RoundGameUpdated -= this.OnRoundGameUpdated;
        }

        public override void HandleError(Exception error)
        {
            // A course without an id gets a specific alert; any other error goes to the base
            // handler.
            if (error is CourseSearchViewModel.SelectionInvalidException)
            {
                var alert = new Alert.Builder()
                    .SetTitle("Course Selection Error")
                    .SetMessage("This course is not able to be selected for scoring.")
                    .Build();

                this.PresentAlert(alert);
                return;
            }

            base.HandleError(error);
        }

        public void ReloadView()
        {
            // Runs off the UI thread. Errors go to HandleError, and the busy indicator is cleared
            // either way.
            Task.Run(async () =>
            {
                this.IsBusy(true);
                try
                {
                    await this.GetNearbyCourses();
                    // Called even when nothing was found, so the view can show its empty state.
                    this.NotifyResultsChanged();
                }
                catch (Exception ex)
                {
                    this.HandleError(ex);
                }

                this.IsBusy(false);
            });
        }

        public void SelectCourse(CourseItem item)
        {
            if (item == null)
                return;

            // A course without an id cannot be stored for scoring, so the user gets the selection
            // error alert instead.
            if (!item.HasCourseId)
            {
                this.HandleError(new CourseSearchViewModel.SelectionInvalidException());
                return;
            }

            // Stores the course under the key that SelectTeesViewModel and SelectHoleViewModel
            // look up.
            this.CoursePlayData.Put(item.Data, "GolfCourseKey", true);
            RunOnUiThread(() => { this.ViewManager.OnCourseSearchItemSelected(item); });
        }

        protected async Task GetNearbyCourses()
        {
            // Both start empty, so a null location or denied access leaves CourseResults null,
            // which NotifyResultsChanged reports as empty.
            Coordinate? currentLocation = default;
            IList<CourseItem> nearestCourses = null;

            try
            {
                var location = await this.LocationManager.RequestLocation();
                if (location != null)
                {
                    var nearby = await this.GetGolfCoursesByLocation(location.Coordinate, this.CouseSearchRadiusMiles);
                    nearestCourses = nearby?
                        .Select(this.ToCourseSearchResult)
                        .ToList();

                    // CurrentLocation is set only after the search for that coordinate has
                    // returned.
                    currentLocation = location.Coordinate;
                }
            }
            catch (DeviceServiceUsageDeniedException) { }

            this.CurrentLocation = currentLocation;
            this.CourseResults = nearestCourses;
        }

        protected async Task<IList<GolfCourse>> GetGolfCoursesByLocation(Coordinate location, int radius)
        {
            // Always asks for page 1, so the result is the first CourseSearchMaxResults courses
            // within the radius.
            var searchRequest = new NearbyCourseSearch
            {
                Latitude = location.Latitude,
                Longitude = location.Longitude,
                Distance = radius,
                Unit = CyleRa.Services.Graph.Abstractions.V2.Models.Search.DistanceUnit.Miles,
                Page = 1,
                RecordsPerPage = this.CourseSearchMaxResults
            };

            var results = await this.CoursesService.SearchGolfCoursesAsync(searchRequest);
            return results?.GetGolfCourseResults();
        }

        protected CourseItem ToCourseSearchResult(GolfCourse obj)
        {
            var courseItem = new CourseItem(obj);
            // The closure captures the item itself, so a click passes that same CourseItem, with
            // its Data, to SelectCourse.
            courseItem.Click = () => { this.SelectCourse(courseItem); };
            return courseItem;
        }

        protected void NotifyResultsChanged()
        {
            if (this.HasCourseResults)
            {
                RunOnUiThread(() => { this.ViewManager.OnCourseSearchResultsUpdated(); });
            }
            else
            {
                RunOnUiThread(() => { this.ViewManager.OnCourseSearchResultsEmpty(); });
            }
        }

        protected void OnRoundGameUpdated(object sender, WatchRoundGame roundGame)
        {
            // A null round game is ignored; a non-null one means a round exists, so the view moves
            // on.
            if (roundGame == null)
                return;

            RunOnUiThread(() =>
            {
                this.ViewManager.OnContinueToActiveRound();
            });
        }
    }
}
