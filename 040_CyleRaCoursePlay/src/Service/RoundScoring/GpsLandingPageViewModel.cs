using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CyleRa.CoursePlay.CourseSearch.Service;
using CyleRa.CoursePlay.Service.CourseHoleLookup.CourseSearch.Model.V2.Scoring.GolfCourses;
using CyleRa.Mobile.Models.DataContracts;

namespace CyleRa.CoursePlay.Service.RoundScoring
{
    public enum GpsLandingPageViewTypes
    {
        Resume,
        Nearby,
        Search,
        Scorecards,
        Stats,
        Settings
    }

    public class GpsLandingPageRow
    {
        public GpsLandingPageViewTypes Type { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public Action NavigateTo { get; set; }
    }

    public class GpsCourseInfoRow : GpsLandingPageRow
    {
    }

    /// <summary>
    /// The nearby-course row when no scoring course is found near the user.
    /// </summary>
    public class GpsEmptyCourseInfoRow : GpsCourseInfoRow
    {
    }

    public class GpsResumeCourseInfoRow : GpsCourseInfoRow
    {
        public Action CancelRound { get; set; }
    }

    /// <summary>
    /// The GPS landing screen as its view model drives it.
    /// </summary>
    public interface IGpsLandingPageViewManager
    {
        void IsBusy(bool busy);
        void OnError(Exception ex);
        void OnInitialized();

        void RefreshList(List<GpsLandingPageRow> rows);

        /// <summary>
        /// The booking facility the user is at or near.
        /// </summary>
        Task<FacilityDetail> GetLocationAsync();

        void GoToResumeRound();
        void GoToStartRound(string courseId);
        void GoToSearchView(string courseId);
        void GoToScorecardView();
        void GoToStatisticsView();
        void GoToSettingsView();

        void CancelRoundPopUp(string title, string message, string cancelBtn, string endRoundBtn, Action endRoundBtnAction);
    }

    /// <summary>
    /// The GPS landing screen: the round in progress or the scoring course nearby, then search,
    /// scorecards, stats and settings.
    /// </summary>
    public class GpsLandingPageViewModel
    {
        private readonly CourseHoleLookupService courseHoleLookupService;
        private readonly IRoundScoringService roundScoringService;
        private readonly IGpsLandingPageViewManager viewManager;
        private readonly ICourseAppsScoringService courseAppsScoringService;
        private readonly int applicationId;
        private readonly float searchDistanceMiles;
        private int loadingCount;

        protected GpsLandingPageViewModel(CourseHoleLookupService courseHoleLookupService, IRoundScoringService roundScoringService,
            IGpsLandingPageViewManager viewManager, ICourseAppsScoringService courseAppsScoringService, int applicationId, float searchDistanceMiles)
        {
            this.courseHoleLookupService = courseHoleLookupService ?? throw new ArgumentNullException(nameof(courseHoleLookupService));
            this.roundScoringService = roundScoringService ?? throw new ArgumentNullException(nameof(roundScoringService));
            this.viewManager = viewManager ?? throw new ArgumentNullException(nameof(viewManager));
            this.courseAppsScoringService = courseAppsScoringService ?? throw new ArgumentNullException(nameof(courseAppsScoringService));
            this.applicationId = applicationId;
            this.searchDistanceMiles = searchDistanceMiles;
        }

        public static GpsLandingPageViewModel NewInstance(CourseHoleLookupService courseHoleLookupService, IRoundScoringService roundScoringService,
            IGpsLandingPageViewManager viewManager, ICourseAppsScoringService courseAppsScoringService, int applicationId, float searchDistanceMiles)
            => new GpsLandingPageViewModel(courseHoleLookupService, roundScoringService, viewManager, courseAppsScoringService, applicationId, searchDistanceMiles);

        /// <summary>
        /// The scoring course near the user, when one was found.
        /// </summary>
        public string CourseId { get; private set; }

        public bool IsLoading() => loadingCount > 0;

        public async void Start(bool showBusy) => await LoadAsync(showBusy);

        public async Task LoadAsync(bool showBusy)
        {
            Interlocked.Increment(ref loadingCount);
            if (showBusy)
                viewManager.IsBusy(true);
            try
            {
                var rows = new List<GpsLandingPageRow>();
                var round = await roundScoringService.ResumeRoundAsync();
                if (round != null)
                {
                    rows.Add(new GpsResumeCourseInfoRow
                    {
                        Type = GpsLandingPageViewTypes.Resume,
                        Title = round.CourseInformation?.CourseName,
                        Description = round.CourseInformation?.CourseFullAddress,
                        NavigateTo = viewManager.GoToResumeRound,
                        CancelRound = () => viewManager.CancelRoundPopUp(GpsScoringResource.DiscardRoundTitle, GpsScoringResource.DiscardRoundMessage,
                            GpsScoringResource.CancelAction, GpsScoringResource.EndRound, () => EndRound(round)),
                    });
                }
                else
                {
                    rows.Add(await GetNearbyRowAsync());
                }

                var courseId = CourseId;
                rows.Add(new GpsLandingPageRow { Type = GpsLandingPageViewTypes.Search, Title = CoursePlayModuleResource.SearchCourses, NavigateTo = () => viewManager.GoToSearchView(courseId) });
                rows.Add(new GpsLandingPageRow { Type = GpsLandingPageViewTypes.Scorecards, Title = ScorecardHistoryResource.ScorecardHistoryScreenTitle, Description = CoursePlayModuleResource.ScorecardsDescription, NavigateTo = viewManager.GoToScorecardView });
                rows.Add(new GpsLandingPageRow { Type = GpsLandingPageViewTypes.Stats, Title = CoursePlayModuleResource.StatsScreenTitle, Description = CoursePlayModuleResource.StatsDescription, NavigateTo = viewManager.GoToStatisticsView });
                rows.Add(new GpsLandingPageRow { Type = GpsLandingPageViewTypes.Settings, Title = CoursePlayModuleResource.SettingsScreenTitle, Description = CoursePlayModuleResource.SettingsDescription, NavigateTo = viewManager.GoToSettingsView });
                viewManager.RefreshList(rows);
                viewManager.OnInitialized();
            }
            catch (Exception ex)
            {
                viewManager.OnError(ex);
            }
            finally
            {
                Interlocked.Decrement(ref loadingCount);
                viewManager.IsBusy(false);
            }
        }

        private async Task<GpsLandingPageRow> GetNearbyRowAsync()
        {
            var facility = await viewManager.GetLocationAsync();
            GolfCourseDetail course = null;
            if (facility != null)
            {
                var list = await courseAppsScoringService.GetCourseListAsync(applicationId, (decimal)facility.Latitude, (decimal)facility.Longitude,
                    searchDistanceMiles, (int)DistanceUnit.Miles, null);
                var courses = list?.Items?.Select(i => i.Data).Where(c => c != null).ToList() ?? new List<GolfCourseDetail>();
                // The course of the facility itself comes first, else the nearest.
                course = courses.FirstOrDefault(c => c.CyleRaFacilityId == facility.ID) ?? courses.FirstOrDefault();
            }

            if (course == null)
            {
                CourseId = null;
                return new GpsEmptyCourseInfoRow { Type = GpsLandingPageViewTypes.Nearby, Title = CoursePlayModuleResource.NoCourseNearby };
            }

            courseHoleLookupService.CacheCourseDetail(course);
            var courseId = CourseId = course.CourseId.ToString();
            return new GpsCourseInfoRow
            {
                Type = GpsLandingPageViewTypes.Nearby,
                Title = course.DisplayName ?? course.CourseName,
                Description = CourseHoleLookupService.ToMinimalInformation(course).Address,
                NavigateTo = () => viewManager.GoToStartRound(courseId),
            };
        }

        private async void EndRound(CyleRa.CoursePlay.Scoring.Score.RoundGame round)
        {
            try
            {
                await roundScoringService.EndRoundAsync(round, false);
            }
            catch (Exception ex)
            {
                viewManager.OnError(ex);
            }
            await LoadAsync(true);
        }
    }
}
