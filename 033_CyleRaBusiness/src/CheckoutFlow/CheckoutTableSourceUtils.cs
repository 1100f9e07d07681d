/*
 * Fills a label-and-price view for the checkout summary from a bill, or fills it as a fixed
 * warning notification. For two Topgolf ranges the view shows a reservation fee for the group
 * size; for any other range it shows green fees with one line per distinct per-player price. Each
 * public method sets the view's properties first and calls UpdatePrice last with the cell style.
 */
using CyleRa.Business.CheckoutFlow.Models;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Util;
using CyleRa.Checkout.Service.Views;
using CyleRa.Mobile.Models.DataContracts;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CyleRa.Business.CheckoutFlow
{
    public static class CheckoutTableSourceUtils
    {
        public static void SetPricesPerPlayer(CourseAppCheckoutInvoicePaymentBill bill, string currencyCode, ILabelPriceView view)
        {
            int memberCount = bill.GolferCount;
            view.UseFullWidthView = false;
            view.SectionTitle = TeeTimeCheckoutFlowResource.SummarySectionText;
            // Sub-texts start empty, so the Topgolf branch shows no start text.
            view.SubTextStart = string.Empty;
            view.SubTextBottom = string.Empty;

            var getFormattedMoney = new Func<decimal, string>((amount) => FormatMoneyUtil.Format(currencyCode, amount));

            // Topgolf: Reservation Fee, single price
            if (IsGolfRangeTopGolf(bill.GolfRange))
            {
                // A missing group size falls back to one player.
                var includedPlayerCount = bill.GroupSize ?? 1;
                view.Label = TeeTimeCheckoutFlowResource.ReservationFee;
                view.SubTextBottom = string.Format(TeeTimeCheckoutFlowResource.PerPlayerText(includedPlayerCount));
            }
            else // Not Topgolf: Green Fees label, list different prices
            {
                view.Label = TeeTimeCheckoutFlowResource.GreenFees;

                var pricesCounts = new List<Tuple<decimal, int>>()
                {
                    new Tuple<decimal, int>(bill.GreenFeesSinglePlayer, bill.MemberCount),
                    new Tuple<decimal, int>(bill.GuestGreenFeesSinglePlayer.GetValueOrDefault(), bill.GuestCount),
                    new Tuple<decimal, int>(bill.AlternateGreenFeesSinglePlayer.GetValueOrDefault(), bill.AlternateCount)
                };

                // Categories with no players are dropped, and equal prices are merged. For
                // example, 2 members at 50, 1 guest at 50 and 0 alternates at 40 give one entry of
                // 50 for 3 players. A null guest or alternate price counts as 0.
                PriceCountPerPlayer[] groupedPricesCounts = pricesCounts
                    .Where(pc => pc.Item2 > 0)
                    .GroupBy(pc => pc.Item1, pc => pc.Item2)
                    .Select(p => new PriceCountPerPlayer()
                    {
                        Price = p.Key,
                        Count = p.Sum(c => c)
                    })
                    .ToArray();

                string subTextValue = string.Empty;
                foreach (var groupedPriceCount in groupedPricesCounts)
                {
                    var playerCount = groupedPriceCount.Count;
                    var price = groupedPriceCount.Price;
                    subTextValue += TeeTimeCheckoutFlowResource.PerPlayerPriceText(playerCount, getFormattedMoney(price));
                    subTextValue += Environment.NewLine;
                }

                // Remove any last EOL chars
                subTextValue = subTextValue.TrimEnd(Environment.NewLine.ToCharArray());

                view.SubTextBottom = subTextValue;
            }

            // Both branches show GreenFeesTotal as the price, including the reservation-fee case.
            view.Price = getFormattedMoney(bill.GreenFeesTotal);

            view.UpdatePrice(true, CellStyleType.Standard);
        }

        public static void SetMemberGuestRateNotification(ILabelPriceView view)
        {
            view.Label = MemberGuestRateNotification;

            // These are nulls rather than the empty strings that SetPricesPerPlayer uses.
            view.Price = null;
            view.SubTextStart = null;
            view.SubTextBottom = null;
            view.UpdatePrice(true, CellStyleType.WarningNotification);
        }

        private static bool IsGolfRangeTopGolf(GolfRange golfRange)
        {
            return golfRange == GolfRange.TopgolfMediaCity || golfRange == GolfRange.TopgolfFallsChurch;
        }

        private static string MemberGuestRateNotification = "You are only able to book one member round per tee time. All other rounds are quoted at our Member Guest rate";
    }
}
