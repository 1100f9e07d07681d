/*
 * Defines the row types for the competition join screen; each holds display text, and some add
 * Action callbacks that the view runs on a tap. They share BaseJoinCompItem so one list can mix
 * them, and none contains logic.
 */
using System;
using CyleRa.Compete.Base.Models;

namespace CyleRa.Compete.Features.Competitions.ViewModels
{
    /// <summary>
    /// Empty base that adds nothing to ViewItem but lets the join screen type its list to its own
    /// rows.
    /// </summary>
    public class BaseJoinCompItem : ViewItem
    {

    }
    public class JoinCompHeaderItem : BaseJoinCompItem
    {
        public string CourseImageUrl { get; set; }
        public string Dates { get; set; }
        public string CompetitionName { get; set; }

        public string EditActionText { get; set; }
        public Action EditAction { get; set; }
    }

    public class JoinCompDetailItem : BaseJoinCompItem
    {
        public string TitleText { get; set; }
        public string DescriptionText { get; set; }
    }

    public class JoinCompTitleItem : BaseJoinCompItem
    {
        public string TitleText { get; set; }
    }

    public class JoinCompHostItem : BaseJoinCompItem
    {
        public string TitleText { get; set; }
        public string FullName { get; set; }
        public string Initials { get; set; }
        public string ImageUrl { get; set; }
    }

    public class JoinCompHCPItem : BaseJoinCompItem
    {
        public string DescriptionText { get; set; }
        public string FullName { get; set; }
        public string Initials { get; set; }
        public string ImageUrl { get; set; }
        public string Handicap { get; set; }

        public Action ShowProfileSettings { get; set; }
    }

    /// <summary>
    /// Selected is a plain flag; the code that builds the list decides which marker carries it.
    /// </summary>
    public class JoinCompTeeMarkerItem : BaseJoinCompItem
    {
        public long Id { get; set; }
        public string TitleText { get; set; }
        public string DescriptionText { get; set; }
        public bool Selected { get; set; }
    }

    public class JoinCompGenderItem : BaseJoinCompItem
    {
        public string TitleText { get; set; }
        public string SubTitleText { get; set; }
        public string Gender { get; set; }

        public Action ShowProfileSettings { get; set; }
    }

    /// <summary>
    /// Pairs each button's label with its handler: Action1Text with ActionBtn1, Action2Text with
    /// ActionBtn2.
    /// </summary>
    public class JoinCompBtnActionItem : BaseJoinCompItem
    {
        public string Action1Text { get; set; }
        public string Action2Text { get; set; }
        public Action ActionBtn1 { get; set; }
        public Action ActionBtn2 { get; set; }
    }
}
