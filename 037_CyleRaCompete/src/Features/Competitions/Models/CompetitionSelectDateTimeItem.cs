/*
 * View item for a date-time picker cell, holding the current value, start flag, bounds, a change
 * callback and a callback for removing the cell.
 */
using CyleRa.Compete.Base.Models;
using System;

namespace CyleRa.Compete.Features.Competitions.Models
{
    public class CompetitionSelectDateTimeItem : ViewItem
    {
        public bool Start { get; set; }
        public DateTime DateTime { get; set; }
        public DateTime? Min { get; set; }
        /// <summary>
        /// The protected setter means only this class or a subclass can assign Max.
        /// </summary>
        public DateTime? Max { get; protected set; }
        public Action<DateTime> DateTimeChangedAction { get; set; }
        public Action RemoveCell { get; set; }
    }
}
