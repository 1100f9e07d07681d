/*
 * View item for a handicap setting, holding an on/off flag, an integer value and separate
 * callbacks for toggling and for value changes.
 */
using CyleRa.Compete.Base.Models;
using System;

namespace CyleRa.Compete.Features.Competitions.Models
{
    public class CompetitionHandicapItem : ViewItem
    {
        public string TitleLabel { get; set; }
        public bool HandicapEnable { get; set; }
        public int HandicapValue { get; set; }
        public Action<bool> ModifiedHandicapAction { get; set; }
        public Action<int> ModifiedHandicapValueAction { get; set; }
    }
}
