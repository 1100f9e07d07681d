/*
 * View item for a golfer count with a minimum, exposing the count as text and an UpdateData
 * callback for UpdateDataItem.
 */
using CyleRa.Compete.Base.Models;
using System;

namespace CyleRa.Compete.Features.Competitions.Models
{
    public class CompetitionGolfersCountItem : ViewItem, UpdateDataItem
    {
        public string TitleLabel { get; set; }
        public int GolfersCount { get; set; }
        /// <summary>
        /// Zero or negative counts give null rather than "0", e.g. 0 gives null and 4 gives "4".
        /// </summary>
        public string GolfersCountText => GolfersCount <= 0 ? (string)null : $"{GolfersCount}";
        public int MinGolfersCount { get; set; }
        public Action UpdateData { get; set; }
    }
}
