/*
 * A list item that holds the single title string shown in a scorecard footer row.
 */
using CyleRa.Compete.Base.Models;

namespace CyleRa.Compete.WatchApp.CoursePlay.ViewModels
{
    public class ScorecardFooterItem : ViewItem
    {
        public string TitleText { get; set; }

        public ScorecardFooterItem() : base()
        { }
    }
}
