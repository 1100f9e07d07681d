/*
 * Defines the card models for individual competitions. They all share an id, a course image URL
 * and preformatted date text from BaseCompetitionItem. Subclasses add fields for owned, nearby and
 * virtual competitions, and there is an empty marker type for a load-more entry.
 */
using System;
using System.Collections.Generic;
using CyleRa.Compete.Features.Competitions.ViewModels;

namespace CyleRa.Compete.Competitions.ViewModels
{
    public class BaseCompetitionItem
    {
        public long CompetitionId { get; set; }

        public string CourseImageUrl { get; set; }

        public string Dates { get; set; }
    }

    /// <summary>
    /// ButtonAction and Action are separate callbacks, while PrimaryButtonAction is a bool flag,
    /// not a callback.
    /// </summary>
    public class OwnCompetitionItem : BaseCompetitionItem
    {
        public string CompetitionName { get; set; }

        public string ButtonActionText { get; set; }

        public bool Hosting { get; set; }

        public Action ButtonAction { get; set; }

        public bool PrimaryButtonAction { get; set; }

        public Action Action { get; set; }

        public string CompetitionLogoUrl { get; set; }
    }

    public class BaseCompetitionLoadMoreItem : BaseCompetitionItem
    {
        public BaseCompetitionLoadMoreItem()
        {
        }
    }

    public class NearbyCompetitionItem : BaseCompetitionItem
    {
        public string EntryFee { get; set; }

        public string CourseName { get; set; }

        public string CourseAddress { get; set; }

        public string Friends { get; set; }

        /// <summary>
        /// Invite comes from the Features.Competitions.ViewModels namespace; this list may be null
        /// until assigned.
        /// </summary>
        public List<Invite> Invites { get; set; }

        public string CompetitionName { get; set; }

        public Action SelectCompetitionAction { get; set; }

        public string CompetitionLogoUrl { get; set; }
    }

    public class VirtualCompetitionItem : BaseCompetitionItem
    {
        public VirtualCompetitionItem()
        {
        }
    }
}
