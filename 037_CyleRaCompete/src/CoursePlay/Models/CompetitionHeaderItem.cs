/*
 * Formats a competition and its golf course into display strings for a header view. The
 * competition comes from Data and the course from a settable property.
 */
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Services.Competitions.Util;
using CyleRa.Compete.Services.CoursePlay.Util;
using CyleRa.Compete.Util;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;

namespace CyleRa.Compete.CoursePlay.Models {
  public class CompetitionHeaderItem : ViewItem<CompetitionDetail> {
    public GolfCourse GolfCourse { get; set; }
    public string CompetitionNameText => Data?.Title;
    public string LocationImageUrl => GolfCourse?.GolfFacilityImageMedium;
    public string LocationNameText => GolfCourse?.CourseName ?? string.Empty;
    public string GameFormatText => Data?.GameFormat.GetName();

    public string CompetitionDateText {
      get {
        var startText = Data?.GetStartTime().ToString("ddd MMM dd");
        var endText = Data?.GetEndTime().ToString("ddd MMM dd");
        // Both ends use the weekday-month-day format and are joined by a spaced dash. With no
        // Data, both are null and null is returned instead of half a range.
        if (string.IsNullOrEmpty(startText) || string.IsNullOrEmpty(endText)) {
          return null;
        }
        return (startText + " - " + endText);
      }
    }

    public string HostedByText {
      get {
        var profile = Data?.GetOwnerProfile();
        // With an owner profile, the first and last names are joined and trimmed, so a missing
        // part leaves no stray space. Without one, a placeholder text is shown.
        if (profile != null) {
          var name = (profile.FirstName + " " + profile.LastName)?.Trim();
          return name;
        }
        return TextResource.ValuePlaceholder;
      }
    }

	#region Initializers

	public CompetitionHeaderItem() {
    }

	#endregion
  }
}
