/*
 * Exposes a course's id, name, full address and feature coordinates, the last held in a dictionary
 * keyed by an int per hole.
 */
using System.Collections.Generic;
using CyleRa.CoursePlay.HoleGps.Model;

namespace CyleRa.CoursePlay.Scoring.Score
{
    public interface ICourseInfo
    {
        string CourseId { get; }

        string CourseName { get; }

        string CourseFullAddress { get; }

        IDictionary<int, HoleFeatureCoordinates> FeatureCoordinatesByHole { get; }
    }
}
