/*
 * View item for a round type whose label combines the selected type with a handicap percentage.
 */
using CyleRa.Compete.Base.Models;

namespace CyleRa.Compete.Features.Competitions.Models
{
    public class CompetitionRoundTypeItem : ViewItem
    {
        public string TitleLabel { get; set; }
        public string SelectedRoundType { get; set; }
        public long? RoundTypeId { get; set; }

        public string FormatLabel()
        {
            // "Select" is returned whenever no type is chosen, whatever the handicap value.
            if (SelectedRoundType == null)
                return "Select";
            // With type X, a value of 100 gives "Net X", another positive value such as 80 gives
            // "80% Net X", and zero or negative gives "Gross X".
            return HandicapValue > 0
                ? HandicapValue == 100
                    ? "Net " + SelectedRoundType
                    : $"{HandicapValue}% Net {SelectedRoundType}"
                : $"Gross " + SelectedRoundType;
        }
        public int HandicapValue { get; set; }
    }
}
