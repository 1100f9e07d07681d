/*
 * View item for an entry fee: an on/off flag, an amount, a currency symbol defaulting to "$", a
 * toggle callback and the UpdateData callback that UpdateDataItem requires.
 */
using CyleRa.Compete.Base.Models;
using System;

namespace CyleRa.Compete.Features.Competitions.Models
{
    public class CompetitionEntryFeeItem : ViewItem, UpdateDataItem
    {
        public string TitleLabel { get; set; }
        public bool EntryFeeEnable { get; set; }
        public string CurrencySymbol { get; set; } = "$";
        public double EntryFee { get; set; }

        public Action<bool> ModifiedEntryFeeAction { get; set; }
        public Action UpdateData { get; set; }
    }
}
