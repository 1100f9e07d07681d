/*
 * Plain data classes for search result rows: a header with action text, a competition, a location
 * and an empty-results message, all four deriving from one base.
 */
using CyleRa.Compete.Base.Models;

namespace CyleRa.Compete.Features.Competitions.ViewModels
{
    /// <summary>
    /// Lets every row kind be handled through the single BaseSearchItem type.
    /// </summary>
    public class BaseSearchItem: ViewItem { }

    public class SearchHeaderItem : BaseSearchItem
    {
        public string Title { get; set; }

        public string ActionText { get; set; }
    }

    public class SearchCompetitionItem : BaseSearchItem
    {
        public string CompetitionName { get; set; }

        public string CourseName { get; set; }

        public string Address { get; set; }
    }

    public class SearchLocationItem : BaseSearchItem
    {
        public string Title { get; set; }

        public string SubTitle { get; set; }

    }

    public class SearchEmptyItem : BaseSearchItem
    {
        public string Message { get; set; }
    }
}
