/*
 * Narrows tee markers and competition course markers to those that fit a player's gender. Each
 * overload returns null for a null list and a new list otherwise.
 */
using System.Collections.Generic;
using System.Linq;
using CyleRa.Compete.Services.CoursePlay.Util;
using CyleRa.Mobile.Models.Enumerations;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;

namespace CyleRa.Compete.CoursePlay.Util
{
    public static class TeeMarkerUtil
    {
        public static IList<TeeMarker> GetMarkersByGender(this IList<TeeMarker> teeMarkers, Gender gender)
        {
            // Male keeps markers that have a male rating; any other gender value is checked
            // against the female rating instead.
            bool teeGenderPredicate(TeeMarker teeMarker) { return gender == Gender.Male ? teeMarker.GetRatingMale() != null : teeMarker.GetRatingFemale() != null; }
            return teeMarkers?.Where(teeGenderPredicate)?.ToList();
        }

        public static IList<CompetitionDivisionCourseMarker> GetMarkersByGender(this IList<CompetitionDivisionCourseMarker> courseMarkers, Gender gender)
        {

            bool courseGenderPredicate(CompetitionDivisionCourseMarker courseMarker)
            {
                // Unisex markers are always kept, single-gender markers only on an exact match,
                // and any other mask value is dropped.
                switch (courseMarker.GenderMask)
                {
                    case GenderMask.Unisex:
                        return true;
                    case GenderMask.Male:
                        return gender == Gender.Male;
                    case GenderMask.Female:
                        return gender == Gender.Female;
                    default:
                        return false;
                }
            }

            return courseMarkers?.Where(courseGenderPredicate)?.ToList();
        }
    }
}
