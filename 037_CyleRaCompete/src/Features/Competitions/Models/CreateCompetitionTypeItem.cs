/*
 * View item for one selectable competition type, holding its id, description, visibility,
 * selection state and LanreDor-related display fields.
 */
using CyleRa.Compete.Competitions.Util;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using System;

namespace CyleRa.Compete.Features.Competitions.Models
{
    public class CreateCompetitionTypeItem : CompetitionItemBase
    {
        public int Id { get; set; }
        public string Description { get; set; }
        public bool Selected { get; set; }
        public CompetitionVisibility Visibility { get; set; }
        public Action SelectTypeAction { get; set; }

        /// <summary>
        /// ShowLanreDorSection, HasLanreDorSubscription and LanredorText are plain settable values
        /// that this class neither checks nor derives.
        /// </summary>
        public bool ShowLanreDorSection { get; set; }
        public bool HasLanreDorSubscription { get; set; }
        public string LanredorText { get; set; }

        /// <summary>
        /// Computed on every read from the GetLongName extension on the current Visibility value.
        /// </summary>
        public string VisibilityText => Visibility.GetLongName();
    }
}
