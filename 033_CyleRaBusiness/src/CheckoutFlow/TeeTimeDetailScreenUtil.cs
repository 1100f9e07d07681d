/*
 * An extension that fills CorrectedTotalPrice on a tee time screen. It starts from a Copy of
 * TotalPrice, then adds the charge for golfers outside the main and alternate counts, then adds
 * the alternate group's own tax and total. Nothing happens when TotalPrice is null.
 */
using CyleRa.Business.Util;
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Service;
using System;

namespace CyleRa.Business.CheckoutFlow
{
    /// <summary>
    /// Utility class for teetime details screen
    /// </summary>
    public static class TeeTimeDetailScreenUtil
    {
        /// <summary>
        /// Corrects the total price by setting CorrectedTotalPrice from a copy of TotalPrice
        /// </summary>
        public static void CorrectTotalPrice(this ITeeTimeAlternateRateDetailScreen screen, 
            IInvoiceGolferCountProvider golferCountProvider)
        {
            if (screen.TotalPrice == null) return;

            screen.CorrectedTotalPrice = screen.TotalPrice.Copy();

            var golferCount = golferCountProvider.GetGolferCount();
            var mainGolfersCount = golferCountProvider.GetMainGolfersCount();
            int alternateGolfersCount = golferCountProvider.GetAlternateGolfersCount();
            var extraGolfers = (golferCount - mainGolfersCount - alternateGolfersCount);

            if (extraGolfers > 0)
            {
                // Extra golfers pay the guest rate minus the single-player price already counted.
                // Example: 5 golfers, 2 main and 1 alternate give 2 extra; a guest rate of 50 and
                // a price of 40 add 20.
                var additionalTotalAmount = ((decimal)(screen.GuestRate ?? 0) - screen.SinglePlayerPriceAmount) * extraGolfers;
                // The tax rate is SalesTax over SubTotal, rounded to four places. For example, 8
                // over 100 gives 0.08, so an extra 20 adds 1.60 tax. A zero subtotal adds no tax
                // and avoids dividing by zero.
                var salesTax = screen.CorrectedTotalPrice.Summary.SubTotal != 0
                    ? additionalTotalAmount
                        * Math.Round(screen.CorrectedTotalPrice.Summary.SalesTax
                            / screen.CorrectedTotalPrice.Summary.SubTotal, 4,
                        MidpointRounding.AwayFromZero)
                    : 0;
                screen.CorrectedTotalPrice.Summary.SalesTax += salesTax;
                screen.CorrectedTotalPrice.Summary.Total += additionalTotalAmount + salesTax;
            }

            if (alternateGolfersCount > 0)
            {
                screen.CorrectedTotalPrice.Summary.SalesTax += screen.AlternateTotalPrice.Summary.SalesTax;
                screen.CorrectedTotalPrice.Summary.Total += screen.AlternateTotalPrice.Summary.Total;
            }
        }
    }
}
