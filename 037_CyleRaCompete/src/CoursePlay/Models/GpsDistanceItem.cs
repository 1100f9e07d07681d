/*
 * Pairs a hole feature's name with a map coordinate and a ready-formatted distance string for a
 * GPS distance list.
 */
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Library;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;

namespace CyleRa.Compete.CoursePlay.Models {
  public class GpsDistanceItem : ViewItem<HoleFeatureEntry> {
    public string NameText => Data?.Name;
    public Coordinate Coordinate { get; set; }
    public string DistanceText { get; set; }

    #region Initializers

    public GpsDistanceItem() {
    }

    #endregion
  }
}
