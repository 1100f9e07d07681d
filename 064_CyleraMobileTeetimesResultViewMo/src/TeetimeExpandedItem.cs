/*
 * Defines the entries an expanded tee-time row can show: a loading placeholder, error entries
 * (generic, no tee times, and one with a Retry button) and a bookable tee-time entry. The bookable
 * entry wraps an ItemTeetimeResult and exposes its formatted fields, falling back to null, false
 * or None when no result is set.
 */
namespace Cylera.Mobile.TeetimesResult.ViewModels {
    using CyleRa.Mobile.Models.DataContracts;
    using Cylera.Mobile.TeetimesResult.Models;
    using Cylera.Mobile.TeetimesResult.ViewModels.Utils;
    using System;

    public class BaseTeetimeExpandedItem {
    }

    public class TeetimeExpandedLoadingItem : BaseTeetimeExpandedItem {
    }

    /// <summary>
    /// Error items derive from the loading item, so a type check for TeetimeExpandedLoadingItem
    /// also matches every error item.
    /// </summary>
    public class TeetimeExpandedErrorItem : TeetimeExpandedLoadingItem {
        public virtual string ErrorMessage => TextUtil.UnknownErrorMessage;
    }

    public class TeetimeExpandedNoTeetimeErrorItem : TeetimeExpandedErrorItem {
        public override string ErrorMessage => TextUtil.NotTeetimesErrorMessage;
    }

    public class TeetimeExpandedErrorRetryItem : TeetimeExpandedErrorItem {
        public string ErrorBtnText => "Retry";

        /// <summary>
        /// Set by TeetimeExpandedRow.CreateErrorRetryInstance to reload the row's facility.
        /// </summary>
        internal Action onClickAction;

        public virtual void OnClick() {
            onClickAction?.Invoke();
        }
    }

    public class TeetimeExpandedItem : BaseTeetimeExpandedItem {

        internal ItemTeetimeResult Item { get; set; }

        public string PriceFormated => Item?.MinPriceFormatted;

        public string TimeFormated => Item?.TimeFormated;

        public string PlayerCountFormated => Item?.PlayerRuleFormatted;

        public bool HasNineHoles => Item?.HasNineHoles ?? false;

        public bool HasEighteenHoles => Item?.HasEighteenHoles ?? false;
        
        public TeeTimeRateTransportationType TransportationType => Item?.TransportationType ?? TeeTimeRateTransportationType.None;

        public virtual string BookBtnTextFormated {
            get {
                // Pay-now is checked first, so a pay-now result that is also a hot deal shows PAY
                // & SAVE.
                if (IsPayNowDeal) {
                    return "PAY & SAVE";
                } else if (IsHotDeal) {
                    return "BOOK DEAL";
                } else {
                    return "BOOK";
                }
            }
        }

        /// <summary>
        /// One rate is the shown price, so three rates read "+2 more".
        /// </summary>
        public virtual string MultiRateText => string.Format("+{0} more", Item?.Rates?.Count - 1);

        /// <summary>
        /// If Item or Rates is null, the lifted comparison is false.
        /// </summary>
        public virtual bool IsMultiRate => Item?.Rates?.Count > 1;

        public virtual bool IsHotDeal => Item?.IsHotDeal ?? false;

        public virtual bool IsPayNowDeal => Item is ItemAlternateTeetimeResult;

        public virtual void OnClick() {
            // The result's own Click delegate receives the result itself, so the click handler
            // knows which tee time was tapped.
            Item?.Click?.Invoke(Item);
        }
    }
}
