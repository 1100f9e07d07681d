/*
 * Defines the row models for a competition home list. Each one derives from
 * BaseCompetitionHomeItem, which has no members, so one collection can hold rows of different
 * kinds. Rows carry display text and Action callbacks assigned by whoever builds them.
 * CompetitionHomeItem nests a list of BaseCompetitionItem entries, and CompetitionHomeAddItem
 * wraps an Adds settings model.
 */
using System;
using System.Collections.Generic;
using CyleRa.Compete.Services.AppSettings.Model;

namespace CyleRa.Compete.Competitions.ViewModels
{
    public class BaseCompetitionHomeItem
    {
        public BaseCompetitionHomeItem()
        {
        }
    }

    public class CompetitionLoadMoreItem : BaseCompetitionHomeItem
    {
        public CompetitionLoadMoreItem()
        {
        }
    }

    public class CompetitionHomeSpaceItem : BaseCompetitionHomeItem
    {
        public int Height { get; set; }
    }

    public class CompetitionEmptyListItem : BaseCompetitionHomeItem
    {
        public string Message { get; set; }
    }

    /// <summary>
    /// Wraps a possibly null Adds model and reads its values with fallbacks, so the getters below
    /// do not throw when Adds is null.
    /// </summary>
    public class CompetitionHomeAddItem : BaseCompetitionHomeItem
    {
        public Adds Adds { get; set; }

        public CompetitionHomeAddItem(Adds adds)
        {
            Adds = adds;
        }

        /// <summary>
        /// Returns an empty string, not null, when no model is set; ActionUrl below does the same.
        /// </summary>
        public string Url { get { return Adds?.Url ?? string.Empty; } }

        public string ActionUrl { get { return Adds?.ActionUrl ?? string.Empty; } }

        /// <summary>
        /// A missing model gives int.MaxValue, the largest possible value, greater than any real
        /// index.
        /// </summary>
        public int Index { get { return Adds?.Index ?? int.MaxValue; } }

        /// <summary>
        /// A missing model gives a size of 100.
        /// </summary>
        public int Size { get { return Adds?.Size ?? 100; } }

        /// <summary>
        /// Set separately by the caller and not taken from Adds.
        /// </summary>
        public Action Action { get; set; }
    }

    public class CompetitionHomeMessageItem : BaseCompetitionHomeItem
    {
        public string Title { get; set; }

        public string Subtitle { get; set; }

        public Action SubtitleAction { get; set; }

        public string Message { get; set; }

        public string ActionValue { get; set; }

        public Action Action { get; set; }
    }

    public class CompetitionHomeItem : BaseCompetitionHomeItem
    {
        public string Title { get; set; }

        public string Subtitle { get; set; }

        public string Description { get; set; }

        public string EmptyMessage { get; set; }

        public Action ShowAllCompetitionsAction { get; set; }

        /// <summary>
        /// Stays null until assigned; nothing here creates the list.
        /// </summary>
        public List<BaseCompetitionItem> Competitions { get; set; }

        public void AddMoreCompetitions(List<BaseCompetitionItem> newCompItems)
        {
        }
    }

    public class CompetitionHomeSearchItem : BaseCompetitionHomeItem
    {
        public string Title { get; set; }

        public Action SelectAction { get; set; }
    }

    public class CompetitionEasyCodeSearchItem : BaseCompetitionHomeItem
    {
        public string Title { get; set; }

        public string Description { get; set; }

        public string PlaceHolder { get; set; }

        /// <summary>
        /// Unlike the other row callbacks, this one takes a string argument.
        /// </summary>
        public Action<string> EasySerachAction { get; set; }
    }

    public class CompetitionHomeCreateItem : BaseCompetitionHomeItem
    {
        public string Title { get; set; }

        public string ImageUrl { get; set; }

        public string Description { get; set; }

        public string ActionValue { get; set; }

        public Action CreateCompetitionAction { get; set; }
    }

    public class CompetitionTitleItem : BaseCompetitionHomeItem
    {
        public string Title { get; set; }
    }

    public class PastCompetitionItem : BaseCompetitionHomeItem
    {
        public string ImageUrl { get; set; }

        public string CompetitionName { get; set; }

        public string CourseName { get; set; }

        public string Address { get; set; }

        public string Status { get; set; }

        public string Rank { get; set; }

        public Action ShowCompetitionAction { get; set; }
    }
}
