/*
 * A list item that carries preformatted scorecard header text: out, in and overall totals, plus
 * the to-par label and value.
 */
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.WatchApp.CoursePlay.Util;

namespace CyleRa.Compete.WatchApp.CoursePlay.ViewModels
{
    public class ScorecardHeaderItem : ViewItem
    {
        public string OutTotalText { get; set; }
        public string InTotalText { get; set; }
        public string TotalText { get; set; }
        public string ToParLabelText { get; set; }
        public string ToParValueText { get; set; }

        public ScorecardHeaderItem() : base()
        { }
    }
}
