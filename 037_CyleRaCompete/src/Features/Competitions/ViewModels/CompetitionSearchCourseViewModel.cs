/*
 * Drives the course-picking step of competition setup: it lists nearby golf courses or name-search
 * results, and it records the chosen course in the shared competition setup service. Load sets the
 * screen title and starts LoadAsync in the background. LoadAsync asks the device for a location,
 * runs a 50-mile nearby search capped at five results, and posts the rows together with the
 * current selection. SearchLocation runs a name search once the trimmed query has three
 * characters, and it goes back to the nearby list through ClearSearch when the query is emptied.
 * Clicking any course row replaces the selection with that one course and opens the competition
 * detail screen. All results reach the view through RunOnUiThread calls on the view manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Base.ViewModels;
using CyleRa.Compete.Competitions.Util;
using CyleRa.Compete.Device.Data.Models;
using CyleRa.Compete.Device.Services.Interfaces;
using CyleRa.Compete.Services.Competitions.Interfaces;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Services.GraphApi.Models;
using CyleRa.Compete.Services.GraphApi.Util;
using CyleRa.Compete.Util;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;
using CyleRa.Services.Graph.Abstractions.V2.Models.Search;

namespace CyleRa.Compete.Features.Competitions.ViewModels
{
    public class CompetitionSearchCourseViewModel : BaseViewModel
    {
        protected ICompetitionSearchCourseViewManager ViewManager { get; }

        protected ICompetitionSetupService CompetitionSetupService { get; }

        protected IGolfCoursesService CoursesService { get; }

        /// <summary>
        /// Holds the last location the device returned. It is set to null when the request throws,
        /// and in that case LoadAsync skips the nearby search entirely.
        /// </summary>
        protected LocationData location;
        protected IDeviceLocationManager DeviceLocationManager { get; }
        public IList<CompetitionLocationItemBase> ResultItems { get; protected set; }

        /// <summary>
        /// Builds a new list from the setup service's selected courses on every read, with each row
        /// marked checked. Nothing is cached.
        /// </summary>
        public IList<CompetitionLocationItem> SelectedItems
        {
            get
            {
                return GetSelectedLocationItems();
            }
        }

        /// <summary>
        /// True while the list shows the default nearby results rather than search output.
        /// SearchLocation sets it to false and Load sets it to true, so a run of empty queries
        /// reloads the list only once.
        /// </summary>
        protected bool searchCleared = true;

        /// <summary>
        /// A null selection list counts as no courses selected, so this never throws on a missing
        /// list.
        /// </summary>
        public bool HasCoursesSelected => (CompetitionSetupService.SelectedGolfCourses?.Count ?? 0) > 0;

        public bool SaveActionEnabled => HasCoursesSelected;

        public CompetitionSearchCourseViewModel(ICompetitionSearchCourseViewManager viewManager
                                                , ICompetitionSetupService competitionSetupService
                                                , IGolfCoursesService coursesService
                                                , IDeviceLocationManager deviceLocationManager) : base(viewManager)
        {
            ViewManager = viewManager ?? throw new ArgumentNullException(nameof(viewManager));
            CompetitionSetupService = competitionSetupService ?? throw new ArgumentNullException(nameof(competitionSetupService));
            CoursesService = coursesService ?? throw new ArgumentNullException(nameof(coursesService));
            DeviceLocationManager = deviceLocationManager ?? throw new ArgumentNullException(nameof(deviceLocationManager));
        }

        public void Initialize()
        {
        }

        public void Load()
        {
            RunOnUiThread(() =>
            {
                var visibilityDisplay = CompetitionSetupService.SelectedVisibility.GetLongName();
                ViewManager.UpdateScreenTitle(visibilityDisplay);
            });

            // Marks the list as default before the reload starts, so an empty query that arrives
            // while LoadAsync runs does not trigger ClearSearch again.
            searchCleared = true;

            // Fire-and-forget: Load returns at once, and LoadAsync posts its rows and clears the
            // busy state through RunOnUiThread.
            Task.Run(LoadAsync);
        }

        public virtual async Task LoadAsync()
        {
            var result = new List<CompetitionLocationItemBase>();

            // For a Virtual competition the clickable virtual-course row is added first, so it
            // stays above any nearby courses.
            var emptyItem = GetVirtualCompetitionItemIfNeeded();

            if (emptyItem != null)
            {
                result.Add(emptyItem);
            }

            try
            {
                // Any exception from the location request is treated as no location. The list then
                // holds only the virtual row, or nothing for other visibilities.
                location = await DeviceLocationManager.RequestLocation();
            }
            catch (Exception)
            {
                location = null;
            }

            if (location != null)
            {
                // Load Courses nearby
                var nearbyCourseSearch = new NearbyCourseSearch
                {
                    Latitude = location.Coordinate.Latitude,
                    Longitude = location.Coordinate.Longitude,
                    Distance = 50,
                    Unit = DistanceUnit.Mi,
                    Page = 1,
                    RecordsPerPage = 5
                };

                // Stays null when the search is cancelled or fails, so GetLocationItems returns
                // null and no course rows are added.
                CourseSearchResult nearbyCourseResult = null;

                try
                {
                    nearbyCourseResult = await CoursesService.SearchGolfCoursesAsync(nearbyCourseSearch);
                }
                catch (OperationCanceledException)
                {
                    // Just swallow for now
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }

                var nearByCourseList = nearbyCourseResult?.GetGolfCourseResults();

                var locationItems = GetLocationItems(nearByCourseList);

                if (locationItems != null)
                {
                    result.AddRange(locationItems);
                }
            }

            // Posted even when nothing was found, so the view always receives the current
            // selection. The busy indicator is turned off by a separate UI-thread call.
            RunOnUiThread(() => ViewManager.LocationResponse(result, GetSelectedLocationItems()));

            RunOnUiThread(() => ViewManager.IsBusy(false));
        }

        protected virtual void SelectSavedCourse(List<CompetitionLocationItemBase> locationList)
        {
        }

        public virtual void SearchLocation(string searchQuery)
        {
            // Example: a null query becomes empty, and "  pin " becomes "pin", which has three
            // characters and takes the search branch below.
            searchQuery = searchQuery?.Trim() ?? String.Empty;

            if (searchQuery.Length >= 3)
            {
                searchCleared = false;

                // Cancel current search task, if any
                CoursesService.CancelCourseSearch();

                // The name search runs off the calling thread. IsBusy(false) at its end is reached
                // after success, after a swallowed cancellation and after a handled error.
                Task.Run(async () =>
                {
                    IsBusy(true);

                    try
                    {
                        var search = new NamedCourseSearch
                        {
                            CourseName = searchQuery,
                            Page = 1,
                            RecordsPerPage = 50
                        };

                        // Asks for up to 50 matches. If this await ends in a cancellation
                        // exception, the catches below post nothing, so the view keeps its current
                        // list.
                        CourseSearchResult searchResult = await CoursesService.SearchGolfCoursesAsync(search);

                        var golfCourseResult = searchResult?.GetGolfCourseResults();

                        var result = new List<CompetitionLocationItemBase>();

                        // A null or empty result becomes a single message row rather than an empty
                        // list, unlike the short-query branch below.
                        if (golfCourseResult != null && golfCourseResult.Count > 0)
                        {
                            var locationItems = GetLocationItems(golfCourseResult);
                            result.AddRange(locationItems);
                        }
                        else
                        {
                            result.Add(new CompetitionLocationEmptyItem
                            {
                                Message = TextResource.CreateCompSearchCourseEmptyMessage
                            });
                        }

                        // The selection is read after the await, so it includes any course clicked
                        // while the search was running.
                        var selected = GetSelectedLocationItems();

                        RunOnUiThread(() => ViewManager.LocationResponse(result, selected));
                    }
                    catch (TaskCanceledException)
                    {
                        // Just swallow for now
                    }
                    catch (OperationCanceledException)
                    {
                        // Just swallow for now
                    }
                    catch (Exception ex)
                    {
                        HandleError(ex);
                    }

                    IsBusy(false);
                });
                return;
            }

            // A shorter non-empty query cancels the running course search and posts an empty result list
            // together with the current selection.
            if (!String.IsNullOrEmpty(searchQuery))
            {
                searchCleared = false;

                // Cancel current search task, if any
                CoursesService.CancelCourseSearch();

                var selectedItems = GetSelectedLocationItems();
                RunOnUiThread(() => ViewManager.LocationResponse(new List<CompetitionLocationItemBase>(), selectedItems));
                return;
            }

            // An empty query reloads the nearby list only when a search or a short query replaced
            // it. ClearSearch ends in Load, which sets searchCleared back to true.
            if (!searchCleared)
            {
                ClearSearch();
            }
        }

        /// <summary>
        /// Returns null for every visibility other than Virtual. LoadAsync adds the row only when
        /// it is non-null.
        /// </summary>
        public virtual CompetitionLocationEmptyItem GetVirtualCompetitionItemIfNeeded()
        {
            if (CompetitionSetupService.SelectedVisibility == CyleRa.Services.Graph.Abstractions.V2.Models.Competition.CompetitionVisibility.Virtual)
            {
                return new CompetitionLocationEmptyItem
                {
                    Title = TextResource.CreateCompSearchCourseVirtualTitle,
                    Message = TextResource.CreateCompSearchCourseVirtualMessage,
                    Decoration = ViewItem.DecorationStyle.Detail,
                    Clickable = true,
                    Enabled = true,
                    Click = SelectedVirtualCompetitionAction
                };
            }

            return null;
        }

        /// <summary>
        /// Empties the course selection before navigating, so no course stays selected when the
        /// detail screen opens for a virtual competition.
        /// </summary>
        protected virtual void SelectedVirtualCompetitionAction()
        {
            CompetitionSetupService.SelectedGolfCourses.Clear();
            RunOnUiThread(ViewManager.ShowCreateCompetitionDetail);
        }

        /// <summary>
        /// Returns to the same state as opening the screen: the title, searchCleared set to true,
        /// and a fresh nearby list.
        /// </summary>
        public void ClearSearch()
        {
            Load();
        }

        /// <summary>
        /// Navigates only when at least one course is selected; with none selected it does nothing.
        /// </summary>
        public void ShowCreateCompetitionDetail()
        {
            if (CompetitionSetupService.SelectedGolfCourses.Count > 0)
            {
                RunOnUiThread(ViewManager.ShowCreateCompetitionDetail);
            }
        }

        /// <summary>
        /// Returns null for null input, so callers can skip AddRange. ToList builds new row objects
        /// on each call, and each row's Click captures its own course.
        /// </summary>
        protected virtual IList<CompetitionLocationItem> GetLocationItems(IList<GolfCourse> golfCourses)
        {
            if (golfCourses == null)
            {
                return null;
            }

            var src = golfCourses.Select(golfCourse =>
            {
                var locationItem = new CompetitionLocationItem
                {
                    Clickable = true,
                    Click = () => ToggleCourseSelection(golfCourse),
                    CourseId = golfCourse.CourseId,
                    CourseName = golfCourse.DisplayName,
                    Address = golfCourse.GetFormattedAddress()
                };

                locationItem.SetDetailDecoration();

                return locationItem;
            });

            return src?.ToList();
        }

        /// <summary>
        /// Uses the same row builder as the search results, then switches every row to the checked
        /// decoration. A null selection list yields null.
        /// </summary>
        protected virtual IList<CompetitionLocationItem> GetSelectedLocationItems()
        {
            var locationItems = GetLocationItems(CompetitionSetupService.SelectedGolfCourses);

            if (locationItems != null)
            {
                foreach (var locationItem in locationItems)
                {
                    locationItem.SetCheckedDecoration(true);
                }
            }

            return locationItems;
        }

        /// <summary>
        /// Clears the selection before adding, so it ends holding only this course, with tee
        /// markers reset in between. Because the list now has one entry,
        /// ShowCreateCompetitionDetail always navigates.
        /// </summary>
        protected virtual void ToggleCourseSelection(GolfCourse golfCourse)
        {
            CompetitionSetupService.SelectedGolfCourses.Clear();
            CompetitionSetupService.ResetCompetitionTeeMarkers();
            CompetitionSetupService.SelectedGolfCourses.Add(golfCourse);
            ShowCreateCompetitionDetail();
        }
    }

    /// <summary>
    /// Common row type, so one result list can hold message rows and course rows in any mix.
    /// </summary>
    public class CompetitionLocationItemBase : ViewItem
    {

    }

    /// <summary>
    /// Message row. It is either the clickable virtual-course entry or the notice shown when a name
    /// search finds nothing.
    /// </summary>
    public class CompetitionLocationEmptyItem : CompetitionLocationItemBase
    {
        public string Title { get; set; }

        public string Message { get; set; }
    }

    public class CompetitionLocationTitleItem : CompetitionLocationItemBase
    {
        public string Title { get; set; }

        public string ActionText { get; set; }

        public Action Action { get; set; }
    }

    /// <summary>
    /// Course row. GetLocationItems fills its id, name, address and click action from a GolfCourse.
    /// </summary>
    public class CompetitionLocationItem : CompetitionLocationItemBase
    {
        public long CourseId { get; set; }

        public string CourseName { get; set; }

        public string Address { get; set; }

        public bool Checked { get; set; }

        public Action SelectLocation { get; set; }
    }
}
