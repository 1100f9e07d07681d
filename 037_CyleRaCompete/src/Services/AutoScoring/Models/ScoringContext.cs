/*
 * Per-hole scoring state: the hole's polygon, whether it is the finishing hole and was finished,
 * and an optional estimated gross score.
 */
using CyleRa.Compete.Library;

namespace CyleRa.Compete.Services.AutoScoring.Models
{
    public class ScoringContext
    {
        public int HoleNumber { get; set; }

        public Polygon2D HolePolygon { get; set; }

        public bool IsFinishingHole { get; set; }

        public bool DidFinishHole { get; set; }

        public int? EstimatedGrossScore { get; set; }
    }
}
