/*
 * Activity records that all carry a timestamp and a hole number; subclasses add a course, hole or
 * scoring type, optional times when the player was near the tees or greens, or a swing's template
 * label, confidence and coordinate.
 */
using CyleRa.Compete.Library;
using System;

namespace CyleRa.Compete.Services.AutoScoring.Models
{
    public class BaseActivity
    {
        public DateTime Timestamp { get; set; }
        public int HoleNumber { get; set; }
    }

    public class CourseActivity : BaseActivity
    {
        public CourseActivityType Type { get; set; }
    }

    public class HoleActivity : BaseActivity
    {
        public HoleActivityType Type { get; set; }

        public DateTime? NearTeesTimestamp { get; set; }

        public DateTime? NearGreensTimestamp { get; set; }
    }

    public class ScoringActivity : BaseActivity
    {
        public ScoringActivityType Type { get; set; }
    }

    public class SwingActivity : BaseActivity
    {
        public String TemplateLabel { get; set; }
        public double ConfidenceScore { get; set; }
        public Coordinate Coordinate { get; set; }
    }
}
