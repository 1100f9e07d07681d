/*
 * View item that formats one Date three ways (date and time, date only, time only), carrying
 * callbacks for picking each part and an optional minimum date.
 */
using CyleRa.Compete.Base.Models;
using System;

namespace CyleRa.Compete.Features.Competitions.Models
{
    public class CompetitionDateItem : ViewItem
    {
        public string TitleLabel { get; set; }
        public DateTime Date { get; set; }
        /// <summary>
        /// Two spaces separate the date part from the time part; month abbreviation and AM/PM
        /// designator follow the current culture.
        /// </summary>
        public string DateTimeLabel => Date.ToString("MMM d, yyyy  h:mm tt");
        public string DateLabel => Date.ToString("MMM d, yyyy");
        public string TimeLabel => Date.ToString("h:mm tt");
        public bool Start { get; set; }

        public Action<bool> SelectDateTime { get; set; }
        public Action SelectDateAction { get; set; }
        public Action SelectTimeAction { get; set; }
        public DateTime? MinDate { get; set; }
    }
}
