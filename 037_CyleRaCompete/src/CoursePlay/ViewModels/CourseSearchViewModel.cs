/*
 * Backs a golf course search screen. Initialize requests the device location and loads courses
 * within a radius, and typed queries run name searches. Whichever list is current is published to
 * the view manager. Name searches are chained one after another under a lock, so only the latest
 * query's results are applied. Selecting an item hands its course data to the round setup service,
 * or, for a location-only item, first runs a nearby search that auto-selects a single match or
 * shows the candidates instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.Compete.Alerts.Models;
using CyleRa.Compete.Base.ViewModels;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.Device.Services.Interfaces;
using CyleRa.Compete.Library;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Services.GraphApi.Models;
using CyleRa.Compete.Services.ScoringEngine.Interfaces;
using CyleRa.Compete.Util;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;
using CyleRa.Services.Graph.Abstractions.V2.Models.Search;
using Refit;

namespace CyleRa.Compete.CoursePlay.ViewModels
{
    public class CourseSearchViewModel : BaseViewModel
    {
        /// <summary>
        /// Queries shorter than this are ignored and leave current results untouched: "ab" does
        /// nothing while "abc" sends a request. An empty query clears the search instead.
        /// </summary>
        private const int MinSearchCharacterCount = 3;
        /// <summary>
        /// Guards ActiveSearchTask and the publish step, so chaining a new search and checking
        /// whether a finished one is still current cannot interleave.
        /// </summary>
        private readonly object searchLock = new object();

        protected ICourseSearchViewManager ViewManager { get; }
        protected IDeviceLocationManager LocationManager { get; }
        protected IGolfCoursesService CoursesService { get; }
        protected IRoundSetupService RoundSetupService { get; }
        /// <summary>
        /// The most recently chained search, or null when none is pending. Each new query continues
        /// from it, so requests run in sequence rather than in parallel.
        /// </summary>
        protected Task<IList<CourseItem>> ActiveSearchTask { get; set; }
        protected Coordinate? CurrentLocation { get; set; }
        /// <summary>
        /// Set only when a search result is published. NotifySearchResultsChanged uses it to tell
        /// "this search found nothing" from "nothing nearby".
        /// </summary>
        protected string LastSearchQuery { get; set; }

        /// <summary>
        /// Defaults to 5 in the constructor and is used both for the nearby list and for resolving
        /// location-only selections.
        /// </summary>
        public int CouseSearchRadiusMiles { get; set; }
        public bool ShowVirtualCourseOption { get; set; }
        public bool LinkedHandicapEnabled { get; set; }
        /// <summary>
        /// Compared by reference, so any non-null SearchResults, even an empty one, switches the
        /// heading to search results.
        /// </summary>
        public string ResultsTypeText => CourseList != NearestCourses ? TextResource.SearchResults : TextResource.NearestCourses;
        /// <summary>
        /// A null SearchResults falls back to the nearest list, which is how ResetSearch returns
        /// the view to nearby courses.
        /// </summary>
        public IList<CourseItem> CourseList => SearchResults ?? NearestCourses;
        public IList<CourseItem> SearchResults { get; protected set; }
        public IList<CourseItem> NearestCourses { get; protected set; }
        public string SearchResultsEmptyMessage { get; protected set; }

        public CourseSearchViewModel(ICourseSearchViewManager viewManager, IDeviceLocationManager locationManager, IGolfCoursesService coursesService, IRoundSetupService roundSetupService)
            : base(viewManager)
        {
            ViewManager = viewManager ?? throw new ArgumentNullException(nameof(viewManager));
            LocationManager = locationManager ?? throw new ArgumentNullException(nameof(locationManager));
            CoursesService = coursesService ?? throw new ArgumentNullException(nameof(coursesService));
            RoundSetupService = roundSetupService ?? throw new ArgumentNullException(nameof(roundSetupService));

            CouseSearchRadiusMiles = 5;
        }

        public void Initialize()
        {
            ReloadView();
        }

        public void PerformSearch(string searchQuery)
        {
            if (string.IsNullOrEmpty(searchQuery))
            {
                ResetSearch();
                return;
            }

            // Just to make sure we don't hit on API on every key stroke
            if (searchQuery.Length < MinSearchCharacterCount)
                return;

            Task<IList<CourseItem>> searchTask;
            lock (searchLock)
            {
                if (ActiveSearchTask == null)
                {
                    // Loading is switched on only when no search is pending; chained searches
                    // inherit the already-set state.
                    IsLoading = true;
                    searchTask = SearchCourses(searchQuery);
                }
                else
                {
                    // The continuation runs whether the previous search succeeded or faulted.
                    // Unwrap flattens the nested task, so searchTask completes only when this
                    // query's own request finishes.
                    searchTask = ActiveSearchTask.ContinueWith(t => SearchCourses(searchQuery)).Unwrap();
                }
                ActiveSearchTask = searchTask;
            }

            searchTask.ContinueWith(t =>
            {
                lock (searchLock)
                {
                    // This compares the property with the task it was attached to. If a newer search was
                    // chained in the meantime, the property points to another task and nothing
                    // is published, so only the last query's results reach the view.
                    if (ActiveSearchTask == searchTask)
                    {
                        LastSearchQuery = searchQuery;

                        // A faulted task carries an AggregateException; HandleError unwraps one
                        // level to reach the real cause.
                        if (searchTask.IsFaulted)
                        {
                            HandleError(searchTask.Exception);
                        }
                        else
                        {
                            SearchResults = searchTask.Result;
                            NotifySearchResultsChanged();
                        }

                        IsLoading = false;
                        // Clearing the field means the next query starts fresh and turns loading
                        // on again.
                        ActiveSearchTask = null;
                    }
                }
            });
        }

        public void ResetSearch()
        {
            // Notifies only when there were results, so repeated empty-query calls do not
            // re-notify the view.
            if (SearchResults != null)
            {
                SearchResults = null;
                LastSearchQuery = null;

                NotifySearchResultsChanged();
            }
        }

        public void SelectCourse(CourseItem item)
        {
            if (item == null)
                return;

            Action continueWithError = () => HandleError(new SelectionInvalidException());
            Action<CourseItem> continueWithSelection = selection =>
            {
                RoundSetupService.SelectedGolfCourse = selection.Data;
                RunOnUiThread(() =>
                {
                    ViewManager.OnCourseSearchItemSelected(selection);
                });
            };

            // Items without a course id must be resolved through their location before they can be
            // selected.
            if (!item.HasCourseId)
            {
                if (!item.Location.HasValue)
                {
                    continueWithError();
                    return;
                }

                ExecuteLoadingTask(async () =>
                {
                    var courses = await GetCoursesByLocation(item.Location.Value, CouseSearchRadiusMiles);
                    if (courses != null)
                    {
                        // With zero or several matches, the list replaces SearchResults. An empty
                        // list then reaches NotifySearchResultsChanged and shows an empty message.
                        if (courses.Count == 1)
                        {
                            // If there is only one course returned our for location, assume it is the desired selection
                            continueWithSelection(ToCourseItem(courses.FirstOrDefault()));
                        }
                        else
                        {
                            SearchResults = ToCourseItems(courses);
                            NotifySearchResultsChanged();
                        }
                    }
                    else
                    {
                        continueWithError();
                    }
                }, true);
                return;
            }

            continueWithSelection(item);
        }

        public override void HandleError(Exception error)
        {
            // Only one level is unwrapped. That is enough for a Refit ApiException inside a
            // faulted task's AggregateException to reach the bad-request check below.
            error = error.InnerException ?? error;

            if (error is ApiException apiException && apiException.StatusCode == System.Net.HttpStatusCode.BadRequest)
            {
                var builder = new Alert.Builder()
                    .SetMessage(TextResource.ErrorMessageBadRequest);

                PresentAlert(builder.Build());
                return;
            }
            base.HandleError(error);
        }

        protected void ReloadView()
        {
            ExecuteLoadingTask(async () =>
            {
                await GetNearbyCourses();
                NotifySearchResultsChanged();
            }, true);
        }

        protected async Task<IList<CourseItem>> SearchCourses(string courseName)
        {
            // Only the first page of up to 50 records is requested; later pages are never fetched.
            var requestParams = new NamedCourseSearch
            {
                CourseName = courseName,
                Page = 1,
                RecordsPerPage = 50
            };

            var response = await CoursesService.SearchGolfCoursesAsync(requestParams);
            // A null response yields null results. SearchResults then becomes null and CourseList
            // falls back to the nearest courses.
            var result = response?.GetGolfCourseResults();

            return ToCourseItems(result);
        }

        protected async Task GetNearbyCourses(bool forceFetch = false)
        {
            Coordinate? currentLocation = null;
            IList<CourseItem> nearestCourses = null;

            try
            {
                var locationData = await LocationManager.RequestLocation();
                // When no location data is returned, Coordinate.Invalid() is still sent to the
                // nearby search.
                var location = locationData?.Coordinate ?? Coordinate.Invalid();

                var courses = await GetCoursesByLocation(location, CouseSearchRadiusMiles);
                // Both locals are assigned only after the search succeeds. If location use is
                // denied, both stay null and the view shows an empty list. Other exceptions
                // propagate and leave the previous values in place.
                currentLocation = location;
                nearestCourses = ToCourseItems(courses);
            }
            catch (DeviceServiceUsageDeniedException)
            {
                // Allow empty list view to display
            }

            CurrentLocation = currentLocation;
            NearestCourses = nearestCourses;
        }

        protected async Task<IList<DistanceSortSearchResult<GolfCourse>>> GetCoursesByLocation(Coordinate location, int radius)
        {
            // Searches within the radius in miles, first page only, up to 50 records.
            var requestParams = new NearbyCourseSearch
            {
                Latitude = location.Latitude,
                Longitude = location.Longitude,
                Distance = radius,
                Unit = DistanceUnit.Miles,
                Page = 1,
                RecordsPerPage = 50
            };

            var response = await CoursesService.SearchGolfCoursesAsync(requestParams);
            var result = response?.GetDistanceSortResults();

            return result;
        }

        #region Model Conversion

        protected IList<CourseItem> ToCourseItems(IList<DistanceSortSearchResult<GolfCourse>> distanceSearchResults)
        {
            return distanceSearchResults?.Select(ToCourseItem).ToList();
        }

        protected IList<CourseItem> ToCourseItems(IList<GolfCourse> golfCourses)
        {
            return golfCourses?.Select(ToCourseItem).ToList();
        }

        protected CourseItem ToCourseItem(DistanceSortSearchResult<GolfCourse> distanceSearchResult)
        {
            var courseItem = new CourseItem(distanceSearchResult);
            // The closure captures the item itself, so a tap routes back through SelectCourse with
            // that same item.
            courseItem.Click = () => SelectCourse(courseItem);

            return courseItem;
        }

        protected CourseItem ToCourseItem(GolfCourse golfCourse)
        {
            var courseItem = new CourseItem(golfCourse);
            courseItem.Click = () => SelectCourse(courseItem);

            return courseItem;
        }

        #endregion

        #region State

        protected void NotifySearchResultsChanged()
        {
            // Any non-empty current list simply asks the view to refresh; no empty message is
            // needed.
            if ((CourseList?.Count ?? 0) > 0)
            {
                RunOnUiThread(ViewManager.OnCourseSearchResultsUpdated);
                return;
            }

            // Example: a search for "pebble" returning an empty list gives SearchResults count 0
            // with LastSearchQuery set, so the different-area message is chosen. With no query and
            // no nearby courses, the no-nearby message is used. If neither branch applies, the
            // previous message is left unchanged.
            if ((SearchResults?.Count ?? 0) == 0 && !String.IsNullOrEmpty(LastSearchQuery))
            {
                SearchResultsEmptyMessage = TextResource.ErrorMessageSearchDifferentArea;
            }
            else if ((NearestCourses?.Count ?? 0) == 0)
            {
                SearchResultsEmptyMessage = TextResource.ErrorMessageNoNearbyCourses;
            }

            RunOnUiThread(ViewManager.OnCourseSearchResultsEmpty);
        }

        #endregion

        #region Exceptions

        /// <summary>
        /// Passed to HandleError when a selected item has neither course id nor location, or when
        /// its nearby lookup returns null.
        /// </summary>
        public class SelectionInvalidException : Exception
        {
            public SelectionInvalidException()
            {
            }
        }

        #endregion
    }
}
