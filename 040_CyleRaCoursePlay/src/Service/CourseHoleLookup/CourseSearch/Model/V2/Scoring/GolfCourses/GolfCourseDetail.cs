/*
 * Full description of one course, returned inside CourseInformationViewModel. It repeats the
 * GolfCourse summary fields and adds pars, per-hole handicaps, tee markers with ratings, and an
 * IxraNexInfo profile. TeeMarker and TeeMarkerRating nest below it, so yardage and ratings are
 * reached through TeeMarkers[i].Ratings.
 */
using CyleRa.CoursePlay.Service.CourseHoleLookup.CourseSearch.Model.V2.Common;
using System.Collections.Generic;

namespace CyleRa.CoursePlay.Service.CourseHoleLookup.CourseSearch.Model.V2.Scoring.GolfCourses
{
    public class GolfCourseDetail
    {
        public int CourseId { get; set; }
        public string ImageUrl { get; set; }
        public string CourseName { get; set; }
        public string FacilityName { get; set; }
        public string DisplayName { get; set; }
        public int NumberOfHoles { get; set; }
        public bool IsCourseOpen { get; set; }
        public string Timezone { get; set; }
        public Address Address { get; set; }
        public GeoCoordinate GeoCoordinate { get; set; }

        /// <summary>
        /// Pars are plain ints split by gender and by nine, so an unset value reads as 0 rather
        /// than null.
        /// </summary>
        public int MaleParFrontNine { get; set; }
        public int MaleParBackNine { get; set; }
        public int FemaleParFrontNine { get; set; }
        public int FemaleParBackNine { get; set; }

        public int? CyleRaFacilityId { get; set; }

        public IxraNexInfo IxraNexInfo { get; set; }

        public bool IsCompeteEnabled { get; set; }
        public string GolfFacilityImageSmall { get; set; }
        public string GolfFacilityImageMedium { get; set; }
        public bool IsChallengeEnabled { get; set; }
        /// <summary>
        /// Each hole row has nullable number, par and handicap, and the arrays themselves may be
        /// null, so readers must check both levels.
        /// </summary>
        public HoleHandicap[] MaleHoleHandicaps { get; set; }
        public HoleHandicap[] FemaleHoleHandicaps { get; set; }
        public bool HasMultiplePars { get; set; }
        /// <summary>
        /// Each tee marker holds its own Ratings array, so one tee can carry several ratings with
        /// different HoleRange and Gender values.
        /// </summary>
        public TeeMarker[] TeeMarkers { get; set; }
    }

    public class HoleHandicap
    {
        public int? HoleNumber { get; set; }
        public int? Par { get; set; }
        public int? Handicap { get; set; }
    }

    public class TeeMarker
    {
        public string Name { get; set; }
        public TeeMarkerRating[] Ratings { get; set; }
        public int FrontNineDistanceYards { get; set; }
        public int BackNineDistanceYards { get; set; }
        /// <summary>
        /// Per-hole yardage is keyed by string rather than int, next to the int totals for each
        /// nine.
        /// </summary>
        public Dictionary<string, int> HoleDistanceYards { get; set; }
    }

    public class TeeMarkerRating
    {
        /// <summary>
        /// A byte, so Slope holds only 0 to 255.
        /// </summary>
        public byte Slope { get; set; }
        /// <summary>
        /// Rating is nullable and may be missing, while Slope reads as 0 when unset.
        /// </summary>
        public float? Rating { get; set; }
        public int TotalDistanceYards { get; set; }
        public HoleRange HoleRange { get; set; }
        public TeeMarkerGender Gender { get; set; }
    }
}
