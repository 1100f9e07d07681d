/*
 * Fills the rows of one item's price breakdown: green fees, one row per fee in TrueFees, estimated
 * tax unless it is hidden, then the total. SetDetailUi binds a row to a view and GetDetailUiItems
 * turns it into a list item. Both go through SetDetailUiGetAttributes, which returns the cell
 * style, and both always pass true as the flag.
 */
using System;
using CyleRa.Checkout.Service.Common;
using CyleRa.Checkout.Service.Model;
using CyleRa.Checkout.Service.Views;
using CyleRa.Checkout.Service.Util;
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Mobile.Models.DataContracts;

namespace CyleRa.Checkout.Service
{
    public static class DetailInvoiceUiUtil
    {
        /// <summary>
        /// Shared formatter for every price below; it takes the currency code first.
        /// </summary>
        static Func<string, decimal, string> FormatMoney = FormatMoneyUtil.Format;
        public static void SetDetailUi(ILabelPriceView ui, int index, int playerCount, int groupSize, string currencyCode, ItemSummaryPrice totalPrice, decimal singlePlayerPriceAmount, GolfRange golfRange)
        {
            var attributes = SetDetailUiGetAttributes(ui, index, playerCount, groupSize, currencyCode, totalPrice, singlePlayerPriceAmount, golfRange);
            ui.UpdatePrice(true, attributes);
        }

        /// <summary>
        /// The detail row at index as an item for the price details list, in SetDetailUi's order.
        /// </summary>
        public static PriceDetailsInvoiceUiItems GetDetailUiItems(int index, int playerCount, int groupSize, string currencyCode, ItemSummaryPrice totalPrice, decimal singlePlayerPriceAmount, GolfRange golfRange)
        {
            var row = new LabelPriceRow();
            var style = SetDetailUiGetAttributes(row, index, playerCount, groupSize, currencyCode, totalPrice, singlePlayerPriceAmount, golfRange);
            return row.ToUiItems(true, style);
        }

        /// <summary>
        /// Index works as it does in the invoice: each row passed over subtracts one. With two fees
        /// and tax shown, index 0 is green fees, 1 and 2 are the fees, 3 is tax and 4 is the total;
        /// any later index returns Standard with only the sub texts cleared.
        /// </summary>
        public static CellStyleType SetDetailUiGetAttributes(ILabelPriceView ui, int index, int playerCount, int groupSize, string currencyCode, ItemSummaryPrice totalPrice, decimal singlePlayerPriceAmount, GolfRange golfRange)
        {
            ui.SubTextStart = string.Empty;
            ui.SubTextBottom = string.Empty;

            if (index == 0) //Green Fees
            {
                string unitPrice = FormatMoney(currencyCode, singlePlayerPriceAmount);
                // TopGolf labels the row by group size alone; other ranges show the player count
                // and unit price.
                if (CheckoutUiUtil.IsGolfRangeTopGolf(golfRange))
                {
                    ui.Label = string.Format(TeeTimeCheckoutFlowResource.PerPlayerText(groupSize));
                }
                else
                {
                    ui.Label = string.Format(TeeTimeCheckoutFlowResource.PerPlayerPriceText(playerCount, unitPrice));
                }

                // totalPrice is read here without a null check, so it must not be null for the
                // green fees row.
                ui.Price = FormatMoney(currencyCode, totalPrice.GreensFeeItem.SubTotal);
                return CellStyleType.Standard;
            }
            index--;

            // A missing fee list gives no fee rows, and the next index goes straight to tax.
            var serviceFees = totalPrice?.TrueFees;
            var serviceFeesCount = serviceFees != null ? serviceFees.Count : 0;
            if (index < serviceFeesCount)
            {
                var serviceFee = serviceFees[index];
                ui.Label = serviceFee.DisplayText;
                ui.Price = FormatMoney(currencyCode, serviceFee.SubTotal);
                return CellStyleType.Standard;
            }
            index -= serviceFeesCount;
            if (!TeeTimeCheckoutFlowResource.HideEstimatedTaxes) //Sales Tax
            {
                if (index == 0)
                {
                    ui.Label = TeeTimeCheckoutFlowResource.TaxLabel;
                    ui.Price = FormatMoney(currencyCode, totalPrice.Summary.SalesTax);
                    return CellStyleType.Standard;
                }
                index--;
            }

            // The total row uses the large secondary text style and may carry the price
            // disclaimer.
            if (index == 0) // Total
            {
                ui.Label = TeeTimeCheckoutFlowResource.TotalLabel;
                ui.Price = FormatMoney(currencyCode, totalPrice.Summary.Total);
                if (TeeTimeCheckoutFlowResource.ShowTotalPriceDisclaimer)
                {
                    ui.SubTextBottom = TeeTimeCheckoutFlowResource.TotalPriceDisclaimerText;
                }
                return CellStyleType.SecondaryTextColorLargeText;
            }
            index--;

            return CellStyleType.Standard;
        }
    }
}
