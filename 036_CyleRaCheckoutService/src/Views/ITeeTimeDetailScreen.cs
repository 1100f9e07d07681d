using System;
using System.Collections.Generic;
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Service.Model;
using CyleRa.Mobile.Models.DataContracts;

namespace CyleRa.Checkout.Service.Views
{
    /// <summary>
    /// The tee time detail screen, filled by <see cref="DetailScreenUtil"/>.
    /// </summary>
    public interface ITeeTimeDetailScreen
    {
        FacilitySummary FacilitySummary { get; set; }
        IList<RateTag> TeeTimeRateTags { get; set; }
        decimal SinglePlayerPriceAmount { get; set; }
        DateTime TeeTimeDateTime { get; set; }
        string RestrictedRateMessage { get; set; }
        string TeeTimeRateName { get; set; }
        string CurrencyCode { get; set; }
        ItemSummaryPrice TotalPrice { get; set; }
        bool IsHotDeal { get; set; }
        IList<PolicyItem> Policies { get; set; }
        bool IsSplitPaymentOn { get; set; }
        bool IsSplitPaymentEnabled { get; set; }
        bool IsSplitPaymentAvailable { get; set; }
        int GolferCount { get; set; }
        int MainGolferCount { get; set; }
        int AlternateGolferCount { get; set; }
        int GuestGolferCount { get; set; }
        bool GuestRateActive { get; set; }
        bool ShowAlternate { get; set; }
        bool ShowGuest { get; set; }
        bool ShowBanner { get; set; }
        int GroupSize { get; set; }
        GolfRange GolfRange { get; set; }
        int OptionalRows { get; set; }
        bool IsGuestRateActive { get; set; }
        int? GuestRate { get; set; }
        bool IsAuthenticated { get; set; }
        bool IsPlayerPartnerActive { get; set; }
        decimal? AlternateSinglePlayerPriceAmount { get; set; }
        ItemSummaryPrice AlternateTotalPrice { get; set; }
    }
}
