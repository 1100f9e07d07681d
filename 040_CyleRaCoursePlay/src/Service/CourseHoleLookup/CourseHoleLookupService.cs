using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.CoursePlay.CourseSearch.Model;
using CyleRa.CoursePlay.CourseSearch.Service;
using CyleRa.CoursePlay.HoleGps.Model;
using CyleRa.CoursePlay.Service.CourseHoleLookup.CourseSearch.Model.V2.Scoring.GolfCourses;
using CyleRa.CoursePlay.Service.CourseHoleLookup.HoleGps.Model;
using CyleRa.CoursePlay.Service.CourseHoleLookup.HoleGps.Service;

namespace CyleRa.CoursePlay.Service
{
    /// <summary>
    /// A course's details and hole GPS points from the course-app scoring services, kept once
    /// fetched, and the forms the round setup shows them in.
    /// </summary>
    public class CourseHoleLookupService
    {
        private readonly ICourseAppsScoringService courseService;
        private readonly ICourseHoleGpsServiceCourseApp holeGpsService;
        private readonly ICourseServiceApiKeyProvider keyProvider;
        private readonly ConcurrentDictionary<int, GolfCourseDetail> details = new ConcurrentDictionary<int, GolfCourseDetail>();
        private readonly ConcurrentDictionary<int, IList<HoleFeaturesInfo>> holes = new ConcurrentDictionary<int, IList<HoleFeaturesInfo>>();

        public CourseHoleLookupService(ICourseAppsScoringService courseService, ICourseHoleGpsServiceCourseApp holeGpsService, ICourseServiceApiKeyProvider keyProvider)
        {
            this.courseService = courseService ?? throw new ArgumentNullException(nameof(courseService));
            this.holeGpsService = holeGpsService ?? throw new ArgumentNullException(nameof(holeGpsService));
            this.keyProvider = keyProvider ?? throw new ArgumentNullException(nameof(keyProvider));
        }

        public async Task<GolfCourseDetail> GetCourseDetailAsync(int courseId)
        {
            if (details.TryGetValue(courseId, out var detail))
                return detail;
            detail = await courseService.GetCourseDetailAsync(keyProvider.ApplicationId, courseId);
            if (detail != null)
                details[courseId] = detail;
            return detail;
        }

        public GolfCourseDetail GetCachedCourseDetail(int courseId) => details.TryGetValue(courseId, out var detail) ? detail : null;

        public void CacheCourseDetail(GolfCourseDetail detail)
        {
            if (detail != null)
                details[detail.CourseId] = detail;
        }

        public async Task<IList<HoleFeaturesInfo>> GetHoleFeaturesAsync(int courseId)
        {
            if (holes.TryGetValue(courseId, out var features))
                return features;
            features = (await holeGpsService.GetCourseHoleFeaturesAsync(keyProvider.ApplicationId, courseId))?.ToList() ?? new List<HoleFeaturesInfo>();
            holes[courseId] = features;
            return features;
        }

        public static IMinimalCourseInformation ToMinimalInformation(GolfCourseDetail detail) => detail == null ? null : new MinimalCourseInformation(detail);

        /// <summary>
        /// One tee box per marker, with the slope and rating of each gender it is rated for.
        /// </summary>
        public static IList<TeeDetail> ToTeeDetails(GolfCourseDetail detail)
        {
            return (detail?.TeeMarkers ?? new TeeMarker[0]).Select(marker =>
            {
                var male = marker.Ratings?.FirstOrDefault(r => r.Gender == TeeMarkerGender.Male);
                var female = marker.Ratings?.FirstOrDefault(r => r.Gender == TeeMarkerGender.Female);
                return new TeeDetail
                {
                    Name = marker.Name,
                    SlopeMen = male?.Slope ?? 0,
                    SlopeWomen = female?.Slope ?? 0,
                    RatingMen = male?.Rating ?? 0,
                    RatingWomen = female?.Rating ?? 0,
                    YardageTotal = marker.FrontNineDistanceYards + marker.BackNineDistanceYards,
                    YardageHole = Enumerable.Range(1, detail.NumberOfHoles)
                        .Select(h => marker.HoleDistanceYards != null && marker.HoleDistanceYards.TryGetValue(h.ToString(), out var yards) ? yards : 0)
                        .ToArray(),
                };
            }).ToList();
        }

        /// <summary>
        /// Pars and stroke indexes by hole, for men and women.
        /// </summary>
        public static ScorecardResponse ToScorecard(GolfCourseDetail detail)
        {
            ScorecardDetail Card(HoleHandicap[] byHole) => new ScorecardDetail
            {
                Pars = (byHole ?? new HoleHandicap[0]).OrderBy(h => h.HoleNumber).Select(h => h.Par ?? 0).ToList(),
                Handicaps = (byHole ?? new HoleHandicap[0]).OrderBy(h => h.HoleNumber).Select(h => h.Handicap ?? 0).ToList(),
            };
            return new ScorecardResponse
            {
                MaleScorecard = new List<ScorecardDetail> { Card(detail?.MaleHoleHandicaps) },
                FemaleScorecard = new List<ScorecardDetail> { Card(detail?.FemaleHoleHandicaps) },
            };
        }

        class MinimalCourseInformation : IMinimalCourseInformation
        {
            public MinimalCourseInformation(GolfCourseDetail detail)
            {
                Name = detail.DisplayName ?? detail.CourseName;
                var address = detail.Address;
                Address = address == null ? null : string.Join(", ", new[] { address.Line1, address.Line2, address.Municipality, address.StateProvince, address.PostalCode }
                    .Where(part => !string.IsNullOrWhiteSpace(part)));
                HoleCount = detail.NumberOfHoles;
                GeoCoordinate = detail.GeoCoordinate == null ? null : new GeoCoordinate(detail.GeoCoordinate.Lat, detail.GeoCoordinate.Lon);
            }

            public string Name { get; }
            public string Address { get; }
            public string PhoneNumber { get; }
            public int HoleCount { get; }
            public GeoCoordinate GeoCoordinate { get; }
        }
    }
}
