/*
 * View item for choosing a tee marker, with a detail label taken from the selected marker.
 */
using CyleRa.Compete.Base.Models;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;

namespace CyleRa.Compete.Features.Competitions.Models
{
    public class CompetitionSelectMarkerItem : ViewItem<TeeMarker>
    {
        public string TitleLabel { get; set; }
        /// <summary>
        /// Shows "Select Marker" when no marker is set or the marker's name is null.
        /// </summary>
        public string DetailLabel => Data?.Name ?? "Select Marker";
    }
}
