/*
 * View item for a payout choice: the label falls back to "Set payout" while SelectedPayout is
 * null.
 */
using CyleRa.Compete.Base.Models;

namespace CyleRa.Compete.Features.Competitions.Models
{
    public class CompetitionPayoutItem : ViewItem
    {
        public string TitleLabel { get; set; }
        public string SelectedPayout { get; set; }
        public string PayoutLabel => SelectedPayout ?? "Set payout";
        public int? PayoutId { get; set; }
    }
}
