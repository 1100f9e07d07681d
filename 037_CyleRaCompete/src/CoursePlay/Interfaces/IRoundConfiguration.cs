/*
 * Describes a round's settings. Each setting has a value, nullable where it may be left unset,
 * plus flags for whether the user may edit it and whether it is hidden.
 */
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;
using CyleRa.Compete.CoursePlay.Models;

namespace CyleRa.Compete.CoursePlay.Interfaces
{
	public interface IRoundConfiguration
	{
		int? SelectedCourseId { get; }
		bool SelectedCourseEditable { get; }
		bool SelectedCourseHidden { get; }

		RoundType? RoundType { get; }
		bool RoundTypeEditable { get; }
		bool RoundTypeHidden { get; }

		int? StartingHole { get; }
		bool StartingHoleEditable { get; }
		bool StartingHoleHidden { get; }

		/// <summary>
		/// Male and female tees share a single pair of edit and hide flags.
		/// </summary>
		TeeMarker SelectedMaleTees { get; }
		TeeMarker SelectedFemaleTees { get; }
		bool SelectedTeesEditable { get; }
		bool SelectedTeesHidden { get; }

		GameFormat? GameFormat { get; }
		bool GameFormatEditable { get; }
		bool GameFormatHidden { get; }
		
		bool? HandicapOn { get; }
		bool HandicapOnEditable { get; }
		bool HandicapOnHidden { get; }

		/// <summary>
		/// Golfers have only these flags and no preset value.
		/// </summary>
		bool GolfersEditable { get; }
		bool GolfersHidden { get; }
	}
}
