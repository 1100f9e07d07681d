/*
 * Copies checkout data into the tee-time detail screen and works out the golfer breakdown and
 * which optional rows to show. Several derived values are computed by reading back screen
 * properties set just before them, so the order of assignments matters.
 */
using System;
using CyleRa.Checkout.Model;
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Service.Model;

namespace CyleRa.Checkout.Service.Views
{
    public class DetailScreenUtil
    {
        public static void SetData(ITeeTimeDetailScreen screen, TeeTimeCheckoutData data)
        {
            screen.FacilitySummary = data.Facility;
            screen.TeeTimeRateTags = data.DisplayRateTags;
            screen.SinglePlayerPriceAmount = data.SinglePlayerPriceAmount;

            TeeTimeInvoice invoice = data.GetDisplayInvoice();
            var currentYear = DateTime.Now.Year;
            // Dates from earlier years, such as an unset DateTime, are skipped. The invoice time
            // overrides the data's time when both qualify, and when neither does, the screen keeps
            // its previous value.
            if (data.TeeTimeDateTime.Year >= currentYear)
            {
                screen.TeeTimeDateTime = data.TeeTimeDateTime;
            }

            if (invoice?.Time.Year >= currentYear)
            {
                screen.TeeTimeDateTime = invoice.Time;
            }

            // The message is set only for a restricted rate with a non-empty message; otherwise
            // the earlier value stays.
            if ((invoice?.IsRateRestricted ?? false) && ! string.IsNullOrEmpty(invoice?.RestrictedRateMessage))
                screen.RestrictedRateMessage = invoice.RestrictedRateMessage;

            screen.TeeTimeRateName = invoice?.RateName;
            screen.CurrencyCode =
                invoice?.CurrencyCode ?? TeeTimeCheckoutFlowResource.DefaultCurrencyCode;
            screen.TotalPrice = invoice?.TotalDue;
            screen.IsHotDeal = invoice?.IsHotDeal ?? false;
            screen.Policies = PolicyItemUtil.ProcessPolicies(invoice);
            screen.IsSplitPaymentOn = data.IsSplitPaymentOn;
            screen.IsSplitPaymentEnabled = data.IsSplitPaymentEnabled; 
            screen.IsSplitPaymentAvailable = data.IsSplitPaymentAvailable;
            screen.GolferCount = data.PlayerCount;
            screen.MainGolferCount = data.MainPlayerCount;
            screen.AlternateGolferCount = data.TotalAlternatePlayerCount;
            // Guests are the golfers who are neither main nor alternate: 4 golfers with 1 main and
            // 1 alternate give 2 guests.
            screen.GuestGolferCount = screen.GolferCount - screen.MainGolferCount - screen.AlternateGolferCount;
            screen.GuestRateActive = data.IsGuestRateActive && data.IsAuthenticated();
            screen.ShowAlternate = screen.GuestRateActive && screen.AlternateGolferCount > 0;
            screen.ShowGuest = screen.GuestRateActive && screen.GuestGolferCount > 0;
            screen.ShowBanner = data.AlternateRateId == null && screen.ShowGuest;
            // A missing group size counts as 1.
            screen.GroupSize = data.GroupSize ?? 1;
            screen.GolfRange = data.GolfRange;
            // Counts the shown alternate, guest and banner rows, from 0 to 3; the banner needs
            // shown guests and no alternate rate id.
            screen.OptionalRows = (screen.ShowAlternate ? 1 : 0) + (screen.ShowGuest ? 1 : 0) + (screen.ShowBanner ? 1 : 0);
            screen.IsGuestRateActive = data.IsGuestRateActive;
            screen.GuestRate = data.GuestRate;
            screen.IsAuthenticated = data.IsAuthenticated();
            screen.IsPlayerPartnerActive = data.IsPartnerBookingActive;
            screen.AlternateSinglePlayerPriceAmount = data.AlternateSinglePlayerPriceAmount;
            screen.AlternateTotalPrice = data.GetAlternateDisplayInvoice()?.TotalDue;
        }
            
            }
}
